/*
 * Covers level 30's end and pause panels: paid and free hints, pause, the star result and the
 * special gift. Level30 sets the hint count, starts the scene and waits 1.3 seconds. Each test
 * then pushes panels through UIManager and presses their buttons by method name on the clone. The
 * checks read the scene name, Time.timeScale, PlayerPrefs, texts and alphas, and the sounds
 * written to log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : GameTest
{
    static void Level30(int hints = 0)
    {
        // The count is written before Start, so the level and its panels read it from the start.
        PlayerPrefs.SetInt("hint", hints);
        Start("30");
        Do("wait 1.3");
    }

    [Fact]
    public void HintSpendsOneAndRestartsTheLevel()
    {
        Level30(2);
        Do("UIManager PushUIPanel HintUI", "wait 0.3");
        // Opening the hint panel stops time, and after 0.3 seconds the panel has faded to half
        // alpha.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("(you have 2 hint now)", TextOf("hintText"));
        Assert.Equal("Use one", TextOf("buttonText"));
        Assert.Equal(0.5f, Alpha("HintUI(Clone)"), 3);
        // GotoHint spends one hint, taking the count from 2 to 1, and restarts the level. The
        // GameReadyUI captured before the reload compares equal to null afterwards, while the
        // reloaded scene has a new one, which may be inactive, so Any is used to find it.
        Do("HintUI(Clone) GotoHint");
        Assert.Equal(1, PlayerPrefs.GetInt("hint"));
        var ready = Active("GameReadyUI(Clone)");
        Do("wait 0.6");
        Assert.Equal("30", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.True(ready == null);
        Assert.NotNull(Any("GameReadyUI(Clone)"));
    }

    [Fact]
    public void NoHintLeftOffersNoYesAndSpendsNothing()
    {
        Level30(0);
        Do("UIManager PushUIPanel HintUI");
        Assert.Equal("(you have 0 hint now)", TextOf("hintText"));
        // With no hints the yes button is disabled and unlabelled. Pressing GotoHint anyway starts
        // no fade and leaves the count at 0.
        Assert.False(Get<Button>("yes").interactable);
        Assert.Equal("", TextOf("buttonText"));
        Do("HintUI(Clone) GotoHint", "wait 0.6");
        Assert.Null(Active("fadeInOut(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("hint"));
        Do("HintUI(Clone) close");
        Assert.Null(Active("HintUI(Clone)"));
        // The panel reads the count each time it is pushed, so a hint added while it is closed
        // enables yes on the next push.
        PlayerPrefs.SetInt("hint", 1);
        Do("UIManager PushUIPanel HintUI");
        Assert.True(Get<Button>("yes").interactable);
        Do("HintUI(Clone) close");

        Do("UIManager PushUIPanel RewardHintUI");
        // Pushing RewardHintUI grants a hint, as the next test shows, so the count is zeroed
        // again. With none to spend, UseHintSence starts no fade and still closes the panel.
        PlayerPrefs.SetInt("hint", 0);
        Do("RewardHintUI(Clone) UseHintSence", "wait 0.6");
        Assert.Null(Active("fadeInOut(Clone)"));
        Assert.Null(Active("RewardHintUI(Clone)"));
    }

    [Fact]
    public void FreeHintGivesOneThatCanBeSpent()
    {
        Level30(0);
        // Time is stopped by hand to show that Close sets the time scale back to 1.
        Time.timeScale = 0;
        Do("UIManager PushUIPanel RewardHintUI");
        Assert.Equal(1, PlayerPrefs.GetInt("hint"));
        Assert.Equal("You got 1 hint", TextOf("text"));
        Do("RewardHintUI(Clone) Close");
        Assert.Equal(1, Time.timeScale);
        // The second push grants another hint, taking the count from 1 to 2, and UseHintSence
        // spends one. That leaves 1 and starts the fade.
        Do("UIManager PushUIPanel RewardHintUI", "RewardHintUI(Clone) UseHintSence");
        Assert.Equal(1, PlayerPrefs.GetInt("hint"));
        Assert.NotNull(Active("fadeInOut(Clone)"));
    }

    [Fact]
    public void PausePausesSwitchesSoundResumesAndGoesBack()
    {
        Level30();
        Do("UIManager PushUIPanel PauseUI");
        Assert.Equal(0, Time.timeScale);
        // Pausing stops time, sets IsHint and shows the sound-on sprite. The first OnSoundButton
        // press mutes, and the second unmutes.
        Assert.True(MainUIController.IsHint);
        Assert.Equal("button_gameplay_sound", Get<Image>("soundButton").sprite.name);
        Do("PauseUI(Clone) OnSoundButton");
        Assert.True(SoundManager.Instance.Mute);
        Assert.Equal("button_gameplay_soundOff", Get<Image>("soundButton").sprite.name);
        Do("PauseUI(Clone) OnSoundButton", "PauseUI(Clone) ReStart", "wait 0.3");
        Assert.False(SoundManager.Instance.Mute);
        Assert.Equal(1, Time.timeScale);
        Assert.False(MainUIController.IsHint);
        Assert.Null(Active("PauseUI(Clone)"));
        // Returning to the chapter loads the UIChange scene within 0.9 seconds.
        Do("UIManager PushUIPanel PauseUI", "PauseUI(Clone) OnBackTOChapterButton", "wait 0.9");
        Assert.Equal("UIChange", Scene);
    }

    [Fact]
    public void LevelEndRevealsStarsLightsRewardsAndReturns()
    {
        PlayerPrefs.SetInt("gameCoin", 70);
        Level30();
        // With Skin03's CurrentLevel at 1, the star panel shows the Skin03 sprite on MissSwitch.
        Write("Skin03", "CurrentLevel", "1");
        Do("set MainUIController StarCount 2", "UIManager PushUIPanel starUI", "wait 1");
        Assert.NotNull(Active("star02"));
        Assert.Null(Active("star03"));
        Assert.NotNull(Active("groundLight02"));
        Assert.Null(Active("Light"));
        // With two stars, only the three-star image is dimmed to 0.5. oneStarText reads 20, and
        // CoinText shows the 70 coins set before the level.
        Assert.Equal(new[] { 1f, 1f, 1f, 0.5f }, new[] { "noStarImage", "oneStarImage", "twoStarImage", "threeStarImage" }.Select(Alpha));
        Assert.Equal("20", TextOf("oneStarText"));
        Assert.Equal("70", TextOf("CoinText"));
        Assert.Equal("Skin03", Get<Image>("MissSwitch").sprite.name);
        // Star sounds appear in the captured console: star02 plays and star03 does not.
        Assert.Contains("sound: star02", log.ToString());
        Assert.DoesNotContain("sound: star03", log.ToString());
        // The panel returns to UIChange on its own by 2.6 seconds after it opens, and it saves
        // IsNotCatMask as 1.
        Do("wait 1.6");
        Assert.Equal("UIChange", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("IsNotCatMask"));

        Level30();
        // NextLevelButton also leads to UIChange, within 0.8 seconds.
        Do("UIManager PushUIPanel starUI", "starUI(Clone) NextLevelButton", "wait 0.8");
        Assert.Equal("UIChange", Scene);
    }

    [Theory]
    [InlineData(0, false, false, false, false)]
    [InlineData(1, true, false, false, false)]
    [InlineData(3, true, true, true, true)]
    public void StarCountPicksStarsAndLights(int count, bool one, bool three, bool ground02, bool light)
    {
        // Each row lists the objects each count lights. 0 lights none of them. 1 lights star01 and
        // groundLight01. 3 also lights star03, groundLight02 and Light, and count 2 is checked in
        // the test above.
        Level30();
        Do("set MainUIController StarCount " + count, "UIManager PushUIPanel starUI", "wait 1");
        Assert.Equal(one, Active("star01") != null);
        Assert.Equal(one, Active("groundLight01") != null);
        Assert.Equal(three, Active("star03") != null);
        Assert.Equal(ground02, Active("groundLight02") != null);
        Assert.Equal(light, Active("Light") != null);
    }

    [Fact]
    public void SpecialGiftStopsTheReturnAndTimesOut()
    {
        Level30();
        // With the gift panel open, the star panel's return does not happen: the scene is still 30
        // at 2.5 seconds, although the return would otherwise come by 2.6. The slider stands
        // between 0.3 and 0.5, and by 4.5 seconds the gift times out and UIChange loads.
        Do("UIManager PushUIPanel starUI", "UIManager PushUIPanel SpecialGiftUI", "wait 2.5");
        Assert.Equal("30", Scene);
        Assert.InRange(Get<Slider>("timeSlider").value, 0.3f, 0.5f);
        Do("wait 2");
        Assert.Equal("UIChange", Scene);
    }

    [Fact]
    public void SpecialGiftVideoPausesAndItsRewardAddsCoins()
    {
        PlayerPrefs.SetInt("gameCoin", 5);
        Level30();
        Do("UIManager PushUIPanel starUI", "UIManager PushUIPanel SpecialGiftUI", "SpecialGiftUI(Clone) ShowVideoButten");
        Assert.Equal(0, Time.timeScale);
        Assert.True(SoundManager.Instance.Mute);
        Do("UIManager PushUIPanel RewardsSpecialGiftUI");
        // The reward adds between 100 and 119 coins to the 5 set before the level. The text
        // reports the same difference.
        int gift = PlayerPrefs.GetInt("gameCoin") - 5;
        Assert.InRange(gift, 100, 119);
        Assert.Equal("You got " + gift + " coins", TextOf("content"));
        Assert.Null(Active("SpecialGiftUI(Clone)"));
        // While the reward panel is open nothing moves on, even after 5 seconds. Close then leads
        // to UIChange within 0.6 seconds and restores the time scale.
        Do("wait 5");
        Assert.Equal("30", Scene);
        Do("RewardsSpecialGiftUI(Clone) Close", "wait 0.6");
        Assert.Equal("UIChange", Scene);
        Assert.Equal(1, Time.timeScale);
    }
}

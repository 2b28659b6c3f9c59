/*
 * Tests for the main menu: first-start hints, titles, screen sleep, meteors, the Play button's
 * scene choice, the sound switch, credits and the camera fit.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void MenuStartGivesThreeHintsOnceAndDropsMeteors()
    {
        Start("main");
        Assert.Equal(3, PlayerPrefs.GetInt("hint"));
        Assert.Equal("Swap Witch", TextOf("Tile"));
        Assert.Equal("Play", TextOf("PlayButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsNotCatMask"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        var meteor = Active("meteor(Clone)");
        Do("wait 2.1");
        // The first meteor is expected to be destroyed within 2.1 s; Unity's == reports a
        // destroyed object as null. A new meteor must exist by then.
        Assert.True(meteor == null);
        Assert.NotNull(Active("meteor(Clone)"));

        // A later start with 1 hint must keep 1, not top the count back up to 3.
        PlayerPrefs.SetInt("hint", 1);
        Start("main");
        Assert.Equal(1, PlayerPrefs.GetInt("hint"));
    }

    [Theory]
    [InlineData("0", "1")]
    [InlineData("1", "UIChange")]
    public void PlayLoadsLevelOneUntilItIsCleared(string cleared, string scene)
    {
        Start("main");
        // The Cleared flag of level 1 picks the target scene. The load is expected between 0.7 and
        // 0.9 s after the click, with the button sound logged first.
        Write("1", "Cleared", cleared);
        Do("mianSceneStart StartButton", "wait 0.7");
        Assert.Equal("main", Scene);
        Assert.Contains("sound: button", log.ToString());
        Do("wait 0.2");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void SettingsSoundSwitchMutesAndUnmutes()
    {
        Start("main");
        Do("mianSceneStart ConfigButton", "ConfigUI(Clone) OnSoundButton");
        Assert.True(SoundManager.Instance.Mute);
        Assert.Equal("button_gameplay_soundOff", Get<UnityEngine.UI.Image>("soundButton").sprite.name);
        Do("ConfigUI(Clone) OnSoundButton");
        Assert.False(SoundManager.Instance.Mute);
        Assert.Equal("button_gameplay_sound", Get<UnityEngine.UI.Image>("soundButton").sprite.name);
        Do("ConfigUI(Clone) Close");
        Assert.Null(Active("ConfigUI(Clone)"));
    }

    [Fact]
    public void CreditsOpenOverAFadingBackdropAndClose()
    {
        Start("main");
        Do("mianSceneStart CreatorsUI");
        Assert.True(Alpha("CreatorsUI(Clone)") < 0.5f);
        Do("wait 0.3");
        Assert.Equal(0.5f, Alpha("CreatorsUI(Clone)"), 3);
        Assert.Equal("Credits", TextOf("tileText"));
        Assert.Equal("Programming", TextOf("programmingText"));
        Do("CreatorsUI(Clone) Close");
        Assert.Null(Active("CreatorsUI(Clone)"));
    }

    [Fact]
    public void CameraFitSpansNineteenAndAHalfUnitsAcross()
    {
        Start("main");
        // The size is half the view height when 19.5 units span the width: 19.5 × 1920 / 1080 / 2
        // ≈ 17.33.
        Assert.Equal(19.5f * 1920 / 1080 / 2, Camera.main.orthographicSize, 3);
    }
}

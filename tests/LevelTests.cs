/*
 * Tests for level scenes: the ready panel's level numbering, which guide panel Ready opens, and
 * the tips, tutorial, novice guide, dialogue and guide hint panels. Most tests call EndDialogue
 * before pressing Ready. Timed checks wait set seconds, then read tweened positions, scales or
 * alphas.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Chapters hold 25 levels, so level n shows chapter (n - 1) / 25 + 1 and stage (n - 1) % 25 +
    /// 1. For example, 26 gives 2-1 and 76 gives 4-1.
    /// </summary>
    [Theory]
    [InlineData("1", "1-1", "Ancient Woods")]
    [InlineData("25", "1-25", "Ancient Woods")]
    [InlineData("26", "2-1", "Endless Desert")]
    [InlineData("50", "2-25", "Endless Desert")]
    [InlineData("51", "3-1", "Emerald Mountain")]
    [InlineData("75", "3-25", "Emerald Mountain")]
    [InlineData("76", "4-1", "Aurora Snowfield")]
    public void ReadyPanelNumbersTheLevelByChapter(string level, string number, string chapter)
    {
        Start(level);
        Assert.Equal(number, TextOf("LevelText"));
        Assert.Equal(chapter, TextOf("LevelNameText"));
        Assert.Equal("Ready", TextOf("readyButtonText"));
    }

    [Theory]
    [InlineData("1", "TutorialUI(Clone)")]
    [InlineData("2", "NoviceBoot_PreUI(Clone)")]
    [InlineData("8", "TipsUI(Clone)")]
    [InlineData("30", null)]
    public void ReadyOpensWhatTheLevelNeeds(string level, string panel)
    {
        // Enemies are expected to start at once only when Ready opens no guide panel (level 30).
        // When a panel opens, enemies wait for it.
        Start(level);
        EndDialogue();
        Do("GameReadyUI(Clone) ready");
        Assert.Null(Active("GameReadyUI(Clone)"));
        if (panel != null) Assert.NotNull(Active(panel));
        Assert.Equal(panel == null, Get<playerController>("Player").isActiveEnemy);
    }

    [Fact]
    public void TipsShowTheLevelsTipAndCloseStartsTheEnemies()
    {
        Start("8");
        EndDialogue();
        Do("GameReadyUI(Clone) ready");
        Assert.Equal("Ghosts drift through walls.", TextOf("introduceText"));
        Assert.Equal(new Vector3(110, 37, 0), Get<Transform>("TipsUI(Clone)").localPosition);
        // IsHint is set first so the test can check that closing the tips clears it and opens no
        // guide hint. The tips panel can then be pushed again.
        MainUIController.IsHint = true;
        Do("TipsUI(Clone) Close");
        Assert.Null(Active("TipsUI(Clone)"));
        Assert.True(Get<playerController>("Player").isActiveEnemy);
        Assert.False(MainUIController.IsHint);
        Assert.Null(Active("GuiteHint(Clone)"));
        Do("UIManager PushUIPanel TipsUI");
        Assert.NotNull(Active("TipsUI(Clone)"));
    }

    [Fact]
    public void TutorialShowsItsTextAndFadesIn()
    {
        Start("1");
        EndDialogue();
        Do("GameReadyUI(Clone) ready");
        Assert.Equal("Tap a monster to swap places with it.", TextOf("tutorialText"));
        Assert.Equal(0, Alpha("tutorialImage"));
        // The tutorial image starts fully transparent, and 0.3 s after ShowTutorial both image and
        // text reach alpha 1.
        Do("TutorialUI(Clone) ShowTutorial", "wait 0.3");
        Assert.Equal(1, Alpha("tutorialImage"), 3);
        Assert.Equal(1, Alpha("tutorialText"), 3);
    }

    [Fact]
    public void NoviceGuideShowsFourBubblesWithTheHintHand()
    {
        Start("2");
        EndDialogue();
        Do("GameReadyUI(Clone) ready");
        Assert.Equal("Next: learn to swap places with the monsters.", TextOf("content"));
        // Each bubble step is given 2.1 s, except the second, 0.4 s. While the guide runs,
        // DOTween's time scale is 0 and the hint hand points at (2.3, 0, 0). The fifth press
        // closes the guide.
        Do("NoviceBoot_PreUI(Clone) OnButten", "wait 2.1");
        Assert.Equal("Try tapping the little fire dragon", TextOf("bubbleText"));
        Assert.Equal(new Vector3(2.3f, 0, 0), MainUIController.Instance.HintHand.position);
        Assert.True(MainUIController.IsHint);
        Assert.Equal(0, DOTween.timeScale);
        Do("NoviceBootUI(Clone) OnButten", "wait 0.4");
        Assert.Equal("You can't pass the tree. Try tapping the demon sheep", TextOf("bubbleText"));
        Do("NoviceBootUI(Clone) OnButten", "wait 2.1");
        Assert.Equal("Try tapping the other little fire dragon", TextOf("bubbleText"));
        Do("NoviceBootUI(Clone) OnButten", "wait 2.1");
        Assert.Equal("Now tap the last little fire dragon", TextOf("bubbleText"));
        Do("NoviceBootUI(Clone) OnButten");
        Assert.Null(Active("NoviceBootUI(Clone)"));
    }

    [Fact]
    public void DialogueShowsTheSpeakerTypesEachLineAndEnds()
    {
        // The first Start creates the level data. Skin03 is then equipped and the scene restarted,
        // so the dialogue's player portrait uses that skin.
        Start("2");
        Write("Skin03", "CurrentLevel", "1");
        Start("2");
        Assert.Null(Active("GameReadyUI(Clone)"));
        Assert.Null(Active("levelButtons"));
        Do("wait 1.5");
        Assert.Equal("Sheep", Get<Image>("roleImage").sprite.name);
        // The full line is 30 characters, so a length from 1 to 29 at 1.5 s shows it is still
        // being typed.
        Assert.InRange(TextOf("contentText").Length, 1, 29);
        Do("wait 1");
        Assert.Equal("Baa! No witch passes my trees.", TextOf("contentText"));
        Do("DialogueUI(Clone) NextButton", "wait 1.1");
        Assert.Null(Active("roleImage"));
        Assert.Equal("Skin03", Get<Image>("playerImage").sprite.name);
        Assert.Equal("Then I will take your place.", TextOf("contentText"));
        Do("DialogueUI(Clone) NextButton", "wait 0.1");
        Assert.Null(Active("DialogueUI(Clone)"));
        Assert.NotNull(Active("GameReadyUI(Clone)"));
        Assert.NotNull(Active("levelButtons"));
    }

    [Fact]
    public void GuideHintPausesPulsesAndOpensTheHint()
    {
        Start("2");
        EndDialogue();
        // On level 2, closing the tips opens the guide hint and pauses the game. Its button
        // pulses, near 1.12 to 1.15 at 0.5 s and back near 1 after another 0.5 s.
        Do("UIManager PushUIPanel TipsUI", "TipsUI(Clone) Close", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.True(MainUIController.IsHint);
        var pulse = Get<GuiteHint>("GuiteHint(Clone)").hintButton.transform;
        Assert.InRange(pulse.localScale.x, 1.12f, 1.15f);
        Do("wait 0.5");
        Assert.InRange(pulse.localScale.x, 1, 1.03f);
        Do("GuiteHint(Clone) LevelHint");
        Assert.NotNull(Active("HintUI(Clone)"));
    }
}

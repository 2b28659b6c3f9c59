/*
 * Plays scenes through commands and checks their visible results: level 30's belts, portal gate,
 * sound wave and shadow, the Story scene's timeline, language-dependent texts and fonts in main
 * and level 2, and saved progress across a restart. Each test starts its own scene, so the tests
 * share only the state that GameTest sets up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void BeltsPlayTheirDirectionsClipWheneverThePlayerWorks()
    {
        Start("30");
        // Level 30 has four belts. Their Animators have played nothing until the player works.
        Assert.Equal(4, Get<playerController>("Player").allTransmission.Count);
        Assert.Null(Get<Animator>("beltUp").state);
        Do("Player Work enemy01");
        Assert.Equal("belt_fxU", Get<Animator>("beltUp").state);
        Assert.Equal("belt_fxR", Get<Animator>("beltRight").state);
        Assert.Equal("belt_fxD", Get<Animator>("beltDown").state);
        // The left belt plays the clip without a direction suffix, unlike the other three.
        Assert.Equal("belt_fx", Get<Animator>("beltLeft").state);
    }

    [Fact]
    public void PortalGateAdoptsWhatIsWithinOneUnitAndLetsAllGo()
    {
        Start("30");
        var gate = Get<Transform>("portalGate");
        Do("portalGate BeFatherOfEnemy");
        Assert.Same(gate, Get<Transform>("enemy01").parent);
        // Player and enemy01 lie within one unit of the gate and are adopted. enemy02 lies farther
        // away and keeps no parent. enemy01 stays at x 0.5 after the reparenting.
        Assert.Same(gate, Get<Transform>("Player").parent);
        Assert.Null(Get<Transform>("enemy02").parent);
        Assert.Equal(new Vector3(0.5f, 0, 0), Get<Transform>("enemy01").position);
        Do("portalGate DetachChild");
        Assert.Null(Get<Transform>("enemy01").parent);
        Assert.Null(Get<Transform>("Player").parent);
    }

    [Fact]
    public void SoundWaveTravelsFifteenUnitsAndDestroysItself()
    {
        Start("30");
        Do("soundWave move Left", "wait 3.8");
        // The range allows for frame steps near the fifteen-unit mark. The 0.2 extra seconds take
        // the wave past the end, and it is then destroyed.
        Assert.InRange(Get<Transform>("soundWave").position.x, -15, -14);
        Do("wait 0.2");
        Assert.Null(Active("soundWave"));
    }

    [Fact]
    public void ShadowTakesOverOnlyEnemyOnesSprite()
    {
        Start("30");
        Assert.Equal("enemy01shadow", Get<SpriteRenderer>("enemy01").sprite.name);
        // enemy02 gets no sprite at all, not even its own.
        Assert.Null(Get<SpriteRenderer>("enemy02").sprite);
    }

    [Fact]
    public void StoryPlaysItsStepsOpensTipsAndLoadsTheChapter()
    {
        Start("Story");
        // The checkpoints fall at 5.6, 18.1 (5.6 + 12.5), 21.3 and 22.3 seconds. The sheep has
        // moved and catLeft is playing burtfx3. Then TipsUI is open and the sheep is parked at
        // 1000,1000. Then catMask is shrinking below 0.6 while the scene is still Story. Finally
        // selectChapter has loaded.
        Do("wait 5.6");
        Assert.Equal(new Vector3(-3, 0, 0), Get<Transform>("enemySheep").localPosition);
        Assert.Equal("burtfx3", Get<Animator>("catLeft").state);
        Do("wait 12.5");
        Assert.NotNull(Active("TipsUI(Clone)"));
        Assert.Equal(new Vector3(1000, 1000, 0), Get<Transform>("enemySheep").position);
        Do("wait 3.2");
        Assert.Equal("Story", Scene);
        Assert.InRange(Get<Transform>("catMask").localScale.x, 0, 0.6f);
        Do("wait 1");
        Assert.Equal("selectChapter", Scene);
        Assert.NotNull(Chapter01SelectLevel.Instance);
    }

    [Theory]
    [InlineData("en_GB.UTF-8", "Credits", "Swap Witch", 60, null)]
    [InlineData("zh_TW.UTF-8", "製作團隊", "換位魔女", 70, "child")]
    [InlineData("zh_HK.UTF-8", "製作團隊", "換位魔女", 70, "child")]
    [InlineData("zh_CN.UTF-8", "制作团队", "换位魔女", 70, "child")]
    public void TextsAndFontsFollowTheSystemLanguage(string lang, string credits, string title, int titleSize, string font)
    {
        Start("main", lang);
        Assert.Equal(title, TextOf("Tile"));
        Assert.Equal(titleSize, Get<Text>("Tile").fontSize);
        Assert.Equal(font, Get<Text>("Tile").font?.name);
        // The 0.1-second wait lets the credits panel appear before its title is read.
        Do("mianSceneStart CreatorsUI", "wait 0.1");
        Assert.Equal(credits, TextOf("tileText"));
        Assert.Equal(font, Get<Text>("tileText").font?.name);
    }

    [Theory]
    [InlineData("zh_TW.UTF-8", "咩！沒有魔女能穿過我的樹林。")]
    [InlineData("zh_CN.UTF-8", "咩！没有魔女能穿过我的树林。")]
    [InlineData("fr_FR.UTF-8", "Baa! No witch passes my trees.")]
    public void DialogueReadsThePlayersLanguage(string lang, string line)
    {
        Start("2", lang);
        Do("wait 2.5");
        Assert.Equal(line, TextOf("contentText"));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        // The coins are set before Start, so the shop can afford Skin02. The counts saved after
        // buying are then compared with what the second Start of the same scene, in the same data
        // folder, shows.
        PlayerPrefs.SetInt("gameCoin", 1200);
        Start("UIChange");
        Do("UIManager PushUIPanel shopUI", "shopUI(Clone) Skin02", "UIManager PushUIPanel RewardHintOrCoinUI");
        int coins = PlayerPrefs.GetInt("gameCoin"), hints = PlayerPrefs.GetInt("hint");
        Start("UIChange");
        Assert.Equal(coins.ToString(), TextOf("coinText"));
        Do("UIManager PushUIPanel shopUI");
        Assert.Equal(hints.ToString(), TextOf("hintCount"));
        Assert.Equal("Using", TextOf("Skin02ButtonText"));
    }
}

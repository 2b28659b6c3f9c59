/*
 * Tests for standalone panels pushed through UIManager: share achievement, delete data, ad
 * rewards, notices, and the manager's push and pop rules.
 */
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
    [Fact]
    public void ShareAchievementShowsTheRoleAndItsReward()
    {
        // The ShareReward flag is expected to be reset to 0 when the share panel opens.
        PlayerPrefs.SetInt("ShareReward", 1);
        Start("UIChange");
        Do("UIManager PushUIPanel ShareAchieveUI");
        Assert.Equal(0, PlayerPrefs.GetInt("ShareReward"));
        Assert.Equal("New role unlocked", TextOf("tileText"));
        // The achieve field is set by name, then AchieveInitialize rebuilds the name and sprite. A
        // successful share shows the 1000-coin purchase result.
        Do("set ShareAchieveUI(Clone) achieve Achieve05", "ShareAchieveUI(Clone) AchieveInitialize");
        Assert.Equal("Cross Bomber", TextOf("nameText"));
        Assert.Equal("05", Get<UnityEngine.UI.Image>("roleImage").sprite.name);
        Do("ShareAchieveUI(Clone) ShareSuccess");
        Assert.Equal("You got 1000 coins.", PurchaseResultsUI.Instance.contentText.text);
    }

    [Fact]
    public void DeleteDataWipesPrefsAndTheLevelFile()
    {
        PlayerPrefs.SetInt("gameCoin", 50);
        Start("UIChange");
        Write("Skin02", "Unlock", "1");
        // Deleting must clear PlayerPrefs (coins back to 0) and the saved level data (Skin02
        // locked again), then close the panel.
        Do("UIManager PushUIPanel DeleteDataUI");
        Assert.Equal("Delete all progress?", TextOf("tileText"));
        Do("DeleteDataUI(Clone) DeleteFileButton");
        Assert.Equal(0, PlayerPrefs.GetInt("gameCoin"));
        Assert.Equal(0, Date("Skin02").Unlock);
        Assert.Null(Active("DeleteDataUI(Clone)"));
    }

    [Fact]
    public void AdRewardsAddCoinsOrAHintAndRefreshTheCounts()
    {
        PlayerPrefs.SetInt("gameCoin", 100);
        Start("UIChange");
        Do("UIManager PushUIPanel shopUI", "UIManager PushUIPanel RewardCoinUI");
        // The coin ad adds 50 to 99 coins (100 becomes 150 to 199), and both the shop counter and
        // the other coin text show the new total.
        int coins = PlayerPrefs.GetInt("gameCoin");
        Assert.InRange(coins, 150, 199);
        Assert.Equal("You got " + (coins - 100) + " coins", TextOf("content"));
        Assert.Equal(coins.ToString(), TextOf("coinCount"));
        Assert.Equal(coins.ToString(), TextOf("coinText"));
        Do("RewardCoinUI(Clone) Close", "UIManager PushUIPanel RewardHintOrCoinUI");
        // The second reward gives either one hint, with coins unchanged, or 50 to 99 coins, so the
        // test checks whichever branch happened.
        int gained = PlayerPrefs.GetInt("gameCoin") - coins;
        if (gained == 0)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("hint"));
            Assert.Equal("You got 1 hint", TextOf("content"));
        }
        else
        {
            Assert.InRange(gained, 50, 99);
            Assert.Equal(PlayerPrefs.GetInt("gameCoin").ToString(), TextOf("coinCount"));
        }
    }

    [Fact]
    public void ApocalypseAndUnlockNoticeOpenAndClose()
    {
        Start("UIChange");
        Do("UIManager PushUIPanel CatApocalypseUI");
        Assert.NotNull(Active("CatApocalypseUI(Clone)"));
        Do("CatApocalypseUI(Clone) Close", "UIManager PushUIPanel unLockNoticeUI");
        Assert.Null(Active("CatApocalypseUI(Clone)"));
        Assert.NotNull(Active("fadeInOut01"));
        Do("unLockNoticeUI(Clone) Close", "wait 0.4");
        Assert.Null(Active("unLockNoticeUI(Clone)"));
        Assert.Null(Active("fadeInOut01"));
    }

    [Fact]
    public void UIManagerExitsOnlyTheTopPanelAndReusesEachPanel()
    {
        Start("main");
        // PopUIPanel closes only the top panel, DeleteDataUI, and leaves CreatorsUI open. After
        // CreatorsUI is popped and reopened, exactly one clone exists, so the panel object is
        // reused, not instantiated again.
        Do("mianSceneStart CreatorsUI", "UIManager PushUIPanel DeleteDataUI", "UIManager PopUIPanel");
        Assert.Null(Active("DeleteDataUI(Clone)"));
        Assert.NotNull(Active("CreatorsUI(Clone)"));
        Do("UIManager PopUIPanel", "mianSceneStart CreatorsUI");
        Assert.Single(Engine.Objects(), g => g.name == "CreatorsUI(Clone)");
        Assert.NotNull(Active("CreatorsUI(Clone)"));
    }
}

/*
 * Tests for the shop, skin buying and equipping, the store and subscription panels, purchase
 * result texts and the role book. Each test seeds PlayerPrefs or saved level data, starts a scene,
 * drives the UI with "object method" command strings, then checks shown text, button state,
 * PlayerPrefs and saved skin data. Seeding comes before Start, so the opened panels read the
 * seeded values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
    /// <summary>
    /// The six skin keys in shop order. The first is clicked as "SkinIdle", but its button text is
    /// checked as Skin01ButtonText. Skip(3) selects Skin04 to Skin06, the skins the tests treat as
    /// store-paid.
    /// </summary>
    static readonly string[] Skins = { "SkinIdle", "Skin02", "Skin03", "Skin04", "Skin05", "Skin06" };

    /// <summary>
    /// Writes the coin and hint counts before the scene starts and the shop panel is pushed, so the
    /// counters and price buttons are built from these values.
    /// </summary>
    static void OpenShop(int coins, int hints = 0)
    {
        PlayerPrefs.SetInt("gameCoin", coins);
        PlayerPrefs.SetInt("hint", hints);
        Start("UIChange");
        Do("UIManager PushUIPanel shopUI");
    }

    [Fact]
    public void CoinCountShowsThePlayersCoins()
    {
        PlayerPrefs.SetInt("gameCoin", 250);
        Start("selectChapter");
        Assert.Equal("250", TextOf("coinText"));
    }

    [Fact]
    public void ShopShowsCountsSkinStatesTabsAndArrows()
    {
        // With 1000 coins, Skin02 (price 1000) is shown as affordable and Skin03 (1500) is
        // disabled. The equipped default skin reads "Using", and Skin06 shows a store price
        // instead of a coin price.
        OpenShop(1000, 2);
        Assert.Equal("1000", TextOf("coinCount"));
        Assert.Equal("2", TextOf("hintCount"));
        Assert.Equal("Using", TextOf("Skin01ButtonText"));
        Assert.Equal("1000", TextOf("Skin02ButtonText"));
        Assert.Equal("1500", TextOf("Skin03ButtonText"));
        Assert.False(Get<Button>("Skin03Button").interactable);
        Assert.Equal("$0.99", TextOf("Skin06ButtonText"));
        Do("shopUI(Clone) CoinButton");
        Assert.NotNull(Active("coinGoods"));
        Assert.Null(Active("skinGoods"));
        // One move right plus a one-second wait is expected to reach the last page: the content
        // sits at x = -500, only the left arrow is enabled.
        Do("shopUI(Clone) SkinButton", "shopUI(Clone) SkinMoveRightButton", "wait 1");
        Assert.Equal(-500, Get<Transform>("SkinContent").localPosition.x, 2);
        Assert.True(Get<Button>("SkinArrowLeft").interactable);
        Assert.False(Get<Button>("SkinArrowRight").interactable);
    }

    [Fact]
    public void CoinSkinIsBoughtEquippedAndPaidOnlyWithEnoughCoins()
    {
        // Buying Skin02 for 1000 out of 1200 leaves 200 coins and also equips it, which clears
        // SkinIdle's CurrentLevel. Skin03 then costs 1500 against 200, so clicking it must change
        // neither the unlock flag nor the coins.
        OpenShop(1200);
        Do("shopUI(Clone) Skin02");
        Assert.Equal(200, PlayerPrefs.GetInt("gameCoin"));
        Assert.Equal(1, Date("Skin02").Unlock);
        Assert.Equal(1, Date("Skin02").CurrentLevel);
        Assert.Equal(0, Date("SkinIdle").CurrentLevel);
        Assert.Equal("You got the Pumpkin skin.", TextOf("contentText"));
        Do("shopUI(Clone) Skin03");
        Assert.Equal(0, Date("Skin03").Unlock);
        Assert.Equal(200, PlayerPrefs.GetInt("gameCoin"));
    }

    /// <summary>
    /// The Skin02 price is 1000. At 999 the button is disabled, its text alpha is 0.3 and a click
    /// changes nothing. At 1000 the click spends every coin (1000 - 1000 = 0).
    /// </summary>
    [Theory]
    [InlineData(999, false)]
    [InlineData(1000, true)]
    public void SkinPriceIsTheBoundary(int coins, bool buys)
    {
        OpenShop(coins);
        Assert.Equal(buys, Get<Button>("Skin02Button").interactable);
        Assert.Equal(buys ? 1f : 0.3f, Get<Text>("Skin02ButtonText").color.a, 3);
        Do("shopUI(Clone) Skin02");
        Assert.Equal(buys ? 1 : 0, Date("Skin02").Unlock);
        Assert.Equal(buys ? 0 : coins, PlayerPrefs.GetInt("gameCoin"));
    }

    [Fact]
    public void EquippingAnOwnedSkinMarksExactlyOneInUse()
    {
        // Equipping an already unlocked skin needs no coins, since the test starts with 0. After
        // each switch, exactly one of the six skins has CurrentLevel 1.
        OpenShop(0);
        Write("Skin05", "Unlock", "1");
        Do("shopUI(Clone) Skin05");
        Assert.Equal(new[] { "Skin05" }, Skins.Where(s => Date(s).CurrentLevel == 1));
        Assert.Equal("Using", TextOf("Skin05ButtonText"));
        Assert.Equal("Owned", TextOf("Skin01ButtonText"));
        Do("shopUI(Clone) SkinIdle");
        Assert.Equal(new[] { "SkinIdle" }, Skins.Where(s => Date(s).CurrentLevel == 1));
    }

    [Fact]
    public void StorePurchasesAnswerUnpaidAndGrantNothing()
    {
        // Every store item is clicked with no payment completed. The expected outcome is unchanged
        // coins (10) and hints (1), no unlock of Skin04 to Skin06, and no exception text in the
        // log.
        OpenShop(10, 1);
        foreach (var m in new[] { "BuyCoin01Button", "BuyCoin02Button", "BuyHint01Button", "BuyHint02Button", "Skin04", "Skin05", "Skin06" })
            Do("shopUI(Clone) " + m);
        Do("UIManager PushUIPanel SubscribeUI", "SubscribeUI(Clone) BuySubscription_cat");
        Assert.Equal(10, PlayerPrefs.GetInt("gameCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt("hint"));
        Assert.All(Skins.Skip(3), s => Assert.Equal(0, Date(s).Unlock));
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void SubscriptionPanelShowsItsTextsAndCloses()
    {
        OpenShop(0);
        Do("shopUI(Clone) SubscribleDetails");
        Assert.Equal("Membership", TextOf("tile"));
        Assert.Equal("Members get a new skin and 3 hints.", TextOf("Content"));
        Assert.Equal("No thanks", TextOf("NoButten"));
        Do("SubscribeUI(Clone) Close");
        Assert.Null(Active("SubscribeUI(Clone)"));
    }

    [Fact]
    public void SubscriptionRewardPopsInUnlocksASkinAndAddsHints()
    {
        OpenShop(0, 1);
        // After 1.2 s the reward panel has finished scaling up to 1, and the game is paused.
        // Closing restores timeScale to 1. It also adds the 3 subscription hints to the seeded 1
        // (1 + 3 = 4) and refreshes the shop's hint counter and the Skin04 button.
        Do("UIManager PushUIPanel RewardSubUI", "wait 1.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Get<Transform>("baseImage").localScale.x, 3);
        Do("RewardSubUI(Clone) SubscribeContinue");
        Assert.Equal(1, Date("Skin04").Unlock);
        Assert.Equal("New skin: Sailor, and 3 hints.", TextOf("contentText"));
        Assert.Equal("Your gift this time", TextOf("tileText"));
        Do("RewardSubUI(Clone) Close");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(4, PlayerPrefs.GetInt("hint"));
        Assert.Equal("4", TextOf("hintCount"));
        Assert.Equal("Owned", TextOf("Skin04ButtonText"));
    }

    [Fact]
    public void SubscriptionUnlocksSkinsInItsOrderThenNone()
    {
        OpenShop(0);
        Do("UIManager PushUIPanel RewardSubUI");
        // Select is lazy, so the clicks happen only when Assert.Equal enumerates the sequence,
        // once, reading each text right after its own click. Enumerating it again would click six
        // more times.
        var unlocked = Enumerable.Range(0, 6).Select(_ =>
        {
            Do("RewardSubUI(Clone) SubscribeContinue");
            return TextOf("contentText");
        });
        // "New skin: " is 10 characters, so for "New skin: Sailor, and 3 hints." the comma is at
        // index 16 and Substring(10, 6) gives "Sailor". The sixth click finds no skin left, its
        // text has no such prefix and maps to null.
        Assert.Equal(new[] { "Sailor", "Snowflake", "Night", "Star Robe", "Pumpkin", null },
            unlocked.Select(t => t.StartsWith("New skin: ") ? t.Substring(10, t.IndexOf(',') - 10) : null));
        Assert.Equal("3 hints for you.", TextOf("contentText"));
    }

    [Fact]
    public void PurchaseResultShowsTheTextOfEachResult()
    {
        Start("UIChange");
        Do("UIManager PushUIPanel PurchaseResultsUI");
        var expected = new[] { "You got 1000 coins.", "You got 4000 coins.", "You got 3 hints.", "You got 8 hints.",
            "You got the Pumpkin skin.", "You got the Star Robe skin.", "You got the Sailor skin.",
            "You got the Snowflake skin.", "You got the Night skin.", "You are now a member." };
        // Each index is cast to the result enum, so the expected texts must follow the enum's
        // order from 0. Initialize is called again after each assignment to rebuild the text.
        for (int i = 0; i < expected.Length; i++)
        {
            PurchaseResultsUI.Instance.result = (PurchaseResultsUI.WitchResult)i;
            PurchaseResultsUI.Instance.Initialize();
            Assert.Equal(expected[i], TextOf("contentText"));
        }
        Assert.Equal("Thank you", TextOf("tileText"));
    }

    [Fact]
    public void RoleBookPagesWithNextHiddenWhileTheNextRoleIsLocked()
    {
        // While role02 is locked, the Next button stays hidden. Its unlock is written and the
        // scene restarted before the second push, so the book reads the new state.
        Start("UIChange");
        Do("UIManager PushUIPanel Role01BookUI");
        Assert.Equal("Little Fire Dragon", TextOf("nameText"));
        Assert.Null(Active("NextButton"));
        Assert.NotNull(Active("fadeInOut01"));
        Write("role02", "Unlock", "1");
        Start("UIChange");
        Do("UIManager PushUIPanel Role01BookUI", "Role01BookUI(Clone) NextPage");
        Assert.Null(Active("Role01BookUI(Clone)"));
        Assert.Equal("Demon Sheep", TextOf("nameText"));
        Assert.Null(Active("NextButton"));
        Do("Role02BookUI(Clone) Previous");
        Assert.Equal("Little Fire Dragon", TextOf("nameText"));
        // The 0.4 s wait lets the closing fade finish, so both the book and the fadeInOut01
        // overlay are gone.
        Do("Role01BookUI(Clone) Close", "wait 0.4");
        Assert.Null(Active("Role01BookUI(Clone)"));
        Assert.Null(Active("fadeInOut01"));
    }
}

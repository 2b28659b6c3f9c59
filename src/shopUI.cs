/*
 * Runs the shop panel: on entry it loads localized text, fades its background in and rebuilds the
 * coin and hint counts and each skin button's label from PlayerPrefs and the LevelManger skin
 * records. The tab methods show one of four goods groups at a time. Skin02 and Skin03 are bought
 * with the "gameCoin" PlayerPrefs balance, while unowned Skin04–06 and the coin and hint packs
 * call native iOS entry points. Selecting an owned skin writes CurrentLevel 1 to that record and 0
 * to the other five, then rebuilds the buttons. LanguageInitialize must run before
 * AllButtonInitialize, because the in-use and owned labels come from it.
 */
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class shopUI : UIBase
{
    /// <summary>
    /// With "__Internal" these functions are linked into the iOS app binary itself rather than
    /// loaded from a separate library; each of the seven takes and returns nothing, so no purchase
    /// result comes back through these calls.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "BuyCoin01_ios")]
    static extern void BuyCoin01_ios();

    [DllImport("__Internal", EntryPoint = "BuyCoin02_ios")]
    static extern void BuyCoin02_ios();

    [DllImport("__Internal", EntryPoint = "BuyHint01_ios")]
    static extern void BuyHint01_ios();

    [DllImport("__Internal", EntryPoint = "BuyHint02_ios")]
    static extern void BuyHint02_ios();

    [DllImport("__Internal", EntryPoint = "BuySkin04_ios")]
    static extern void BuySkin04_ios();

    [DllImport("__Internal", EntryPoint = "BuySkin05_ios")]
    static extern void BuySkin05_ios();

    [DllImport("__Internal", EntryPoint = "BuySkin06_ios")]
    static extern void BuySkin06_ios();

    private GameObject fadeInOutImage;

    //商品预览界面
    public Transform hitGoods;
    public Transform coinGoods;
    public Transform skinGoods;
    public Transform sunscribe;

    public Text coinCount;
    public Text hintCount;

    public Button CoinOrHintADButton;
    public Button CoinADButton;

    public Button SkinIdleButton;
    public Button Skin02Button;
    public Button Skin03Button;
    public Button Skin04Button;
    public Button Skin05Button;
    public Button Skin06Button;

    public Button SkinArrowLeft;
    public Button SkinArrowRight;

    public Text hintText;
    public Text coinText;
    public Text skinText;
    public Text sunscribeText;

    public Text ADHintOrCoinText;
    public Text FreeText;

    public Text HintGoods01Text;
    public Text HintGoods02Text;

    public Text CoinADText;
    public Text FreeCoinText;

    public Text CoinGoods01Text;
    public Text CoinGoods02Text;

    public Text Skin01Text;
    public Text Skin02Text;
    public Text Skin03Text;
    public Text Skin04Text;
    public Text Skin05Text;
    public Text Skin06Text;

    public Text Skin01ButtonText;
    public Text Skin02ButtonText;
    public Text Skin03ButtonText;
    public Text Skin04ButtonText;
    public Text Skin05ButtonText;
    public Text Skin06ButtonText;

    public Text hint01Text;
    public Text hint02Text;
    public Text coin01Text;
    public Text coin02Text;

    public Transform SkinContent;

    /// <summary>
    /// In-use and owned button labels, filled by LanguageInitialize; they stay null until it has
    /// run.
    /// </summary>
    private string usingSkin;
    private string ownSkin;
    /// <summary>
    /// Coin prices for Skin02 and Skin03; the same values are shown on the buttons, compared with
    /// the balance and deducted on purchase.
    /// </summary>
    private int skin02Price = 1000;
    private int skin03Price = 1500;

    public Text SunscribeBannerText;
    public Text SunscribeText;
    public Text SunscribeButtenText;

    /// <summary>
    /// Price label for unowned Skin04–06 buttons; unlike the other labels it is a fixed string and
    /// is not taken from languageManage.
    /// </summary>
    private string oneDollar = "$0.99";
    /// <summary>
    /// Set in Awake to the most recently awakened shopUI; Instance returns null before any shopUI
    /// has awakened.
    /// </summary>
    private static shopUI _instance;

    public static shopUI Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Registers every text field with languageManage's font setup before base.Start runs.
    /// </summary>
    protected override void Start()
    {
        languageManage.Instance.FontInstialize(hintText);
        languageManage.Instance.FontInstialize(coinText);
        languageManage.Instance.FontInstialize(skinText);
        languageManage.Instance.FontInstialize(sunscribeText);

        languageManage.Instance.FontInstialize(ADHintOrCoinText);
        languageManage.Instance.FontInstialize(FreeText);

        languageManage.Instance.FontInstialize(HintGoods01Text);
        languageManage.Instance.FontInstialize(HintGoods02Text);

        languageManage.Instance.FontInstialize(CoinADText);
        languageManage.Instance.FontInstialize(FreeCoinText);

        languageManage.Instance.FontInstialize(CoinGoods01Text);
        languageManage.Instance.FontInstialize(CoinGoods02Text);

        languageManage.Instance.FontInstialize(Skin01Text);
        languageManage.Instance.FontInstialize(Skin02Text);
        languageManage.Instance.FontInstialize(Skin03Text);
        languageManage.Instance.FontInstialize(Skin04Text);
        languageManage.Instance.FontInstialize(Skin05Text);
        languageManage.Instance.FontInstialize(Skin06Text);

        languageManage.Instance.FontInstialize(Skin01ButtonText);
        languageManage.Instance.FontInstialize(Skin02ButtonText);
        languageManage.Instance.FontInstialize(Skin03ButtonText);
        languageManage.Instance.FontInstialize(Skin04ButtonText);
        languageManage.Instance.FontInstialize(Skin05ButtonText);
        languageManage.Instance.FontInstialize(Skin06ButtonText);

        languageManage.Instance.FontInstialize(SunscribeBannerText);
        languageManage.Instance.FontInstialize(SunscribeText);
        languageManage.Instance.FontInstialize(SunscribeButtenText);

        base.Start();
    }

    //UI文本语言初始化

    #region 初始化
    public override void LanguageInitialize()
    {
        // Copies each localized string into its Text. usingSkin and ownSkin are kept as fields
        // rather than written to a Text, because AllButtonInitialize and its helpers place them on
        // whichever button matches a skin's state.
        hintText.text = languageManage.Instance.ShopUI_hintText;
        coinText.text = languageManage.Instance.ShopUI_coinText;
        skinText.text = languageManage.Instance.ShopUI_skinText;
        sunscribeText.text = languageManage.Instance.ShopUI_sunscribeText;

        ADHintOrCoinText.text = languageManage.Instance.ShopUI_ADHintOrCoinText;
        FreeText.text = languageManage.Instance.ShopUI_FreeText;

        HintGoods01Text.text = languageManage.Instance.ShopUI_HintGoods01Text;
        HintGoods02Text.text = languageManage.Instance.ShopUI_HintGoods02Text;

        CoinADText.text = languageManage.Instance.ShopUI_CoinADText;
        FreeCoinText.text = languageManage.Instance.ShopUI_FreeCoinText;

        CoinGoods01Text.text = languageManage.Instance.ShopUI_CoinGoods01Text;
        CoinGoods02Text.text = languageManage.Instance.ShopUI_CoinGoods02Text;

        Skin01Text.text = languageManage.Instance.ShopUI_Skin01Text;
        Skin02Text.text = languageManage.Instance.ShopUI_Skin02Text;
        Skin03Text.text = languageManage.Instance.ShopUI_Skin03Text;
        Skin04Text.text = languageManage.Instance.ShopUI_Skin04Text;
        Skin05Text.text = languageManage.Instance.ShopUI_Skin05Text;
        Skin06Text.text = languageManage.Instance.ShopUI_Skin06Text;
        usingSkin = languageManage.Instance.ShopUI_usingSkinText;
        ownSkin = languageManage.Instance.ShopUI_ownSkinText;

        SunscribeBannerText.text = languageManage.Instance.ShopUI_SunscribeBannerText;
        SunscribeText.text = languageManage.Instance.ShopUI_SunscribeText;
        SunscribeButtenText.text = languageManage.Instance.ShopUI_SunscribeButtenText;
    }

    //ALl button Initialize
    public void AllButtonInitialize()
    {
        // PlayerPrefs.GetInt returns 0 for a key that has never been saved, so a new player sees 0
        // for both counts.
        coinCount.text = PlayerPrefs.GetInt("gameCoin").ToString();
        hintCount.text = PlayerPrefs.GetInt("hint").ToString();

        // The default skin has no price, so its button is only ever labelled in use or owned.
        if (LevelManger.Instance.ReadXML("SkinIdle").CurrentLevel == 1)
        {
            Skin01ButtonText.text = usingSkin;
        }
        else
        {
            Skin01ButtonText.text = ownSkin;
        }

        // Skins 02–03 are priced in coins and can be disabled; 04–06 only get a label, since their
        // purchase goes through native calls.
        CoinBuySkinButtonInitialize(Skin02ButtonText, Skin02Button, "Skin02", skin02Price);
        CoinBuySkinButtonInitialize(Skin03ButtonText, Skin03Button, "Skin03", skin03Price);
        ButtonInitialize(Skin04ButtonText, "Skin04");
        ButtonInitialize(Skin05ButtonText, "Skin05");
        ButtonInitialize(Skin06ButtonText, "Skin06");
    }

    /// <summary>
    /// Picks one of three labels in this order: CurrentLevel 1 means in use, otherwise Unlock 1
    /// means owned, otherwise the price. In the price case the button is disabled and dimmed to 30%
    /// alpha when the balance is short; with 800 coins and Price 1000 it is disabled, and with 1200
    /// it is enabled at full alpha. The in-use and owned branches leave interactable and color as
    /// they were.
    /// </summary>
    private void CoinBuySkinButtonInitialize(Text SkinButtonText, Button SkinButton, string WhitchSkin, int Price)
    {
        if (LevelManger.Instance.ReadXML(WhitchSkin).CurrentLevel == 1)
        {
            SkinButtonText.text = usingSkin;
        }
        else if (LevelManger.Instance.ReadXML(WhitchSkin).Unlock == 1)
        {
            SkinButtonText.text = ownSkin;
        }
        else
        {
            if (PlayerPrefs.GetInt("gameCoin") < Price)
            {
                SkinButton.interactable = false;
                SkinButtonText.text = Price.ToString();
                SkinButtonText.color = new Color(1, 1, 1, 0.3f);
            }
            else
            {
                SkinButton.interactable = true;
                SkinButtonText.text = Price.ToString();
                SkinButtonText.color = new Color(1, 1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Uses the same in-use, owned, price order as CoinBuySkinButtonInitialize, but an unowned skin
    /// just shows oneDollar and the button's interactable state is not touched.
    /// </summary>
    private void ButtonInitialize(Text SkinButtonText, string WhitchSkin)
    {
        if (LevelManger.Instance.ReadXML(WhitchSkin).CurrentLevel == 1)
        {
            SkinButtonText.text = usingSkin;
        }
        else if (LevelManger.Instance.ReadXML(WhitchSkin).Unlock == 1)
        {
            SkinButtonText.text = ownSkin;
        }
        else
        {
            SkinButtonText.text = oneDollar;
        }
    }

    #endregion

    #region base
    /// <summary>
    /// Strings must load first, because AllButtonInitialize below writes usingSkin and ownSkin onto
    /// the buttons.
    /// </summary>
    public override void DoOnEntering()
    {
        LanguageInitialize();

        gameObject.SetActive(true);
        // Alpha is reset to 0 so that each entry fades from transparent to 0.9 over 0.3 seconds.
        // SetUpdate(true) makes the tween ignore Time.timeScale, so the fade still plays while the
        // game is paused.
        GetComponent<Image>().color = new Color(0.075f, 0, 0.178f, 0f);
        GetComponent<Image>().DOFade(0.9f, 0.3f).SetUpdate(true);

        AllButtonInitialize();
    }

    /// <summary>
    /// Only deactivates the panel; counts and labels are rebuilt on the next DoOnEntering.
    /// </summary>
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region UI交互
    /// <summary>
    /// Pops the top panel from UIManager's stack instead of deactivating this object directly.
    /// </summary>
    public void close()
    {
        UIManager.Instance.PopUIPanel();
    }

    /// <summary>
    /// Each tab method activates its own goods group and deactivates the other three, so only one
    /// group is visible after any tab press.
    /// </summary>
    public void HitButton()
    {
        hitGoods.gameObject.SetActive(true);
        coinGoods.gameObject.SetActive(false);
        skinGoods.gameObject.SetActive(false);
        sunscribe.gameObject.SetActive(false);
    }

    public void CoinButton()
    {
        coinGoods.gameObject.SetActive(true);
        hitGoods.gameObject.SetActive(false);
        skinGoods.gameObject.SetActive(false);
        sunscribe.gameObject.SetActive(false);
    }

    public void SkinButton()
    {
        skinGoods.gameObject.SetActive(true);
        coinGoods.gameObject.SetActive(false);
        hitGoods.gameObject.SetActive(false);
        sunscribe.gameObject.SetActive(false);
    }

    public void SunscribeButton()
    {
        sunscribe.gameObject.SetActive(true);
        skinGoods.gameObject.SetActive(false);
        coinGoods.gameObject.SetActive(false);
        hitGoods.gameObject.SetActive(false);
    }

    //更换bird皮肤
    public void SkinIdle()
    {
        // Selecting the default needs no ownership check. Writing CurrentLevel 0 to the five other
        // records keeps exactly one skin marked in use, and the refresh below shows that.
        LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "1");
        LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
        LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
        LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
        LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
        LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

        AllButtonInitialize();
    }

    public void Skin02()
    {
        // An unowned Skin02 is bought only when the balance covers skin02Price: Unlock is written,
        // the price deducted, the skin selected, the buttons rebuilt and the result panel shown.
        // With 1200 coins the balance drops to 200. When the balance is short nothing happens. An
        // owned Skin02 is simply selected.
        if (LevelManger.Instance.ReadXML("Skin02").Unlock == 0)
        {
            if (PlayerPrefs.GetInt("gameCoin") >= skin02Price)
            {
                LevelManger.Instance.WirteLevelXML("Skin02", "Unlock", "1");

                // The deduction re-reads the saved balance, so it subtracts from the same value
                // the check above compared.
                PlayerPrefs.SetInt("gameCoin", PlayerPrefs.GetInt("gameCoin") - skin02Price);

                LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "1");
                LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

                // Rebuilt after the deduction and selection so the counter and every skin label
                // show the new state before the result panel opens.
                AllButtonInitialize();

                //购买成功提示
                UIManager.Instance.PushUIPanel("PurchaseResultsUI");
                // The result panel is pushed first, then its result is set and Initialize called;
                // this relies on PurchaseResultsUI.Instance existing once PushUIPanel returns.
                PurchaseResultsUI.Instance.result = PurchaseResultsUI.WitchResult.Skin02;
                PurchaseResultsUI.Instance.Initialize();
            }
        }
        else
        {
            LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "1");
            LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

            AllButtonInitialize();
        }
    }

    public void Skin03()
    {
        // Follows the same flow as Skin02 but with skin03Price; with 1500 coins the purchase
        // succeeds and leaves 0.
        if (LevelManger.Instance.ReadXML("Skin03").Unlock == 0)
        {
            if (PlayerPrefs.GetInt("gameCoin") >= skin03Price)
            {
                LevelManger.Instance.WirteLevelXML("Skin03", "Unlock", "1");

                PlayerPrefs.SetInt("gameCoin", PlayerPrefs.GetInt("gameCoin") - skin03Price);

                LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "1");
                LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
                LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

                AllButtonInitialize();

                //购买成功提示
                UIManager.Instance.PushUIPanel("PurchaseResultsUI");
                PurchaseResultsUI.Instance.result = PurchaseResultsUI.WitchResult.Skin03;
                PurchaseResultsUI.Instance.Initialize();
            }
        }
        else
        {
            LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "1");
            LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

            AllButtonInitialize();
        }
    }

    public void Skin04()
    {
        // An unowned Skin04 only starts the native purchase. Nothing here writes Unlock or
        // CurrentLevel, so the buttons stay as they are. Once Unlock is 1, a press selects it like
        // the coin skins.
        if (LevelManger.Instance.ReadXML("Skin04").Unlock == 0)
        {
            BuySkin04_ios();
        }
        else
        {
            LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "1");
            LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

            AllButtonInitialize();
        }
    }

    public void Skin05()
    {
        // Works like Skin04, using Skin05's record and native call.
        if (LevelManger.Instance.ReadXML("Skin05").Unlock == 0)
        {
            BuySkin05_ios();
        }
        else
        {
            LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "1");
            LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "0");

            AllButtonInitialize();
        }
    }

    public void Skin06()
    {
        // Works like Skin04, using Skin06's record and native call.
        if (LevelManger.Instance.ReadXML("Skin06").Unlock == 0)
        {
            BuySkin06_ios();
        }
        else
        {
            LevelManger.Instance.WirteLevelXML("SkinIdle", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin02", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin03", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin04", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin05", "CurrentLevel", "0");
            LevelManger.Instance.WirteLevelXML("Skin06", "CurrentLevel", "1");

            AllButtonInitialize();
        }
    }

    public void SubscribleDetails()
    {
        UIManager.Instance.PushUIPanel("SubscribeUI");
    }

    public void BuyCoin01Button()
    {
        // The coin and hint pack buttons only forward to their native calls. No counter changes
        // here, and the shown counts refresh only on the next AllButtonInitialize.
        BuyCoin01_ios();
    }

    public void BuyCoin02Button()
    {
        BuyCoin02_ios();
    }

    public void BuyHint01Button()
    {
        BuyHint01_ios();
    }

    public void BuyHint02Button()
    {
        BuyHint02_ios();
    }

    public void SkinMoveLeftButton()
    {
        // Slides the skin row to local x 0 over one second with an overshooting ease and leaves
        // only the right arrow usable. SkinMoveRightButton mirrors this at x -500, so the two
        // arrows switch the row between its two positions.
        SkinContent.DOLocalMoveX(0, 1).SetEase(Ease.OutBack);
        SkinArrowLeft.interactable = false;
        SkinArrowRight.interactable = true;
    }

    public void SkinMoveRightButton()
    {
        // -500 is the row's other stop; after this move only the left arrow is usable.
        SkinContent.DOLocalMoveX(-500, 1).SetEase(Ease.OutBack);
        SkinArrowLeft.interactable = true;
        SkinArrowRight.interactable = false;
    }
    #endregion
}

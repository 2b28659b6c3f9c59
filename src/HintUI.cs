/*
 * Drives the hint panel, which reads the hint count from the PlayerPrefs key "hint". On entering,
 * it freezes gameplay, fills the localized texts and fades in its background. GotoHint spends one
 * hint and spawns the fadeInOut prefab to run GameHint, and close fades out and pops the panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HintUI : UIBase
{
    public Image image;
    public Text hintText;//hint text on the panel,like "You have X hint left"
    public Text buttonText;
    public Button laterButton;
    public Text laterText;
    public Text tile;
    /// <summary>
    /// English defaults, replaced by LanguageInitialize on each entry.
    /// </summary>
    string youHave = "(you have ";
    string hintNow = " hint now)";
    string GetHints = "Get hints";
    string yes = "yes";
    string watchAd = "看视频";

    private static HintUI _instance;

    public static HintUI Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // Whichever instance runs Awake last becomes the one Instance returns.
        _instance = this;
    }

    protected override void Start()
    {
        languageManage.Instance.FontInstialize(tile);
        languageManage.Instance.FontInstialize(hintText);
        languageManage.Instance.FontInstialize(buttonText);
        languageManage.Instance.FontInstialize(laterText);
        base.Start();
    }
    public override void LanguageInitialize()
    {
        tile.text = languageManage.Instance.HintUI_tile;
        youHave = languageManage.Instance.HintUI_youHave;
        hintNow = languageManage.Instance.HintUI_hintNow;
        yes = languageManage.Instance.HintUI_yes;
        watchAd = languageManage.Instance.HintUI_watchAd;
        GetHints = languageManage.Instance.HintUI_GetHints;
        laterText.text = languageManage.Instance.HintUI_laterText;
    }
    public override void DoOnEntering()
    {
        LanguageInitialize();
        Time.timeScale = 0;
        hintText.text = youHave + PlayerPrefs.GetInt("hint") + hintNow;
        // A count of 0 or less disables the button that is buttonText's parent and blanks its
        // label, so no hint can be spent.
        if (PlayerPrefs.GetInt("hint") <= 0)
        {
            buttonText.transform.parent.GetComponent<Button>().interactable = false;
            buttonText.text = string.Empty;
        }
        else
        {
            buttonText.transform.parent.GetComponent<Button>().interactable = true;
            buttonText.text = yes;
        }
        transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // The background goes from fully transparent to 0.5 alpha in 0.3 seconds. SetUpdate(true)
        // lets the fade run while Time.timeScale is 0.
        transform.GetComponent<Image>().DOFade(0.5f, 0.3f).SetUpdate(true);

        gameObject.SetActive(true);
        // Resets DOTween's global scale, which NoviceBootUI may have left at 0, so this panel's
        // tweens can play.
        DOTween.timeScale = 1;
    }

    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }
    public void close()
    {
        fadeInOut01.Instance.FadeOut(0.3f);
        UIManager.Instance.PopUIPanel();
    }
    public void GotoHint()
    {
        // The guard keeps the stored count from going below zero, and a count of 2 becomes 1.
        if (PlayerPrefs.GetInt("hint") > 0)
        {
            PlayerPrefs.SetInt("hint", PlayerPrefs.GetInt("hint") - 1);
            DOTween.timeScale = 1;

            GameObject fadeInOutObj = Instantiate(Resources.Load("fadeInOut")) as GameObject;
            fadeInOutObj.GetComponent<FadeInOut>().GameHint();
        }
    }


}

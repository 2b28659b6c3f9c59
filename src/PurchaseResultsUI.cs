/*
 * Shows what a purchase granted, as a popup over a dimmed backdrop. A caller sets result and calls
 * Initialize, which puts the matching localized line into contentText. DoOnEntering then shows the
 * panel, fades in the backdrop, sets the localized title and button text, and refreshes the shop
 * buttons and the chapter coin display when those exist. Close hands the panel back to UIManager,
 * and DoOnExiting hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// 买到的东西.
/// </summary>
public class PurchaseResultsUI : UIBase {
	/// <summary>
	/// Set in Awake, and each Awake overwrites it. Instance therefore returns the panel that awoke
	/// last, and is null before any panel has run Awake.
	/// </summary>
	private static PurchaseResultsUI _instance;

	/// <summary>
	/// 购买结果类型
	/// </summary>
	public enum WitchResult
    {
		/// <summary>
		/// Each member selects exactly one localized content line in Initialize.
		/// </summary>
		Coin01,
		Coin02,
		Hint01,
		Hint02,
		Skin02,
		Skin03,
		Skin04,
		Skin05,
		Skin06,
		Sunscribe
    }
	/// <summary>
	/// 购买结果
	/// </summary>
	public WitchResult result;

	private string coin01Text = "您获得1000个金币。";
	private string coin02Text = "您获得4000个金币。";
	private string hint01Text = "您获得3个提示。";
	private string hint02Text = "您获得8个提示。";
	private string skin02Text = "您获得Skin02。";
	private string skin03Text = "您获得Skin03。";
	private string skin04Text = "您获得Skin04。";
	private string skin05Text = "您获得Skin05。";
	private string skin06Text = "您获得Skin06。";
	private string sunscribeText = "你已经订阅猫的报恩。";

	/// <summary>
	/// LanguageInitialize fills tileText and buttonText, while only Initialize writes contentText.
	/// </summary>
	public Text tileText, buttonText, contentText;

	public static PurchaseResultsUI Instance
    {
		get { return _instance; }
    }
	void Awake()
    {
		_instance = this;
    }

	protected override void Start()
	{
		languageManage.Instance.FontInstialize(tileText);
		languageManage.Instance.FontInstialize(buttonText);
		languageManage.Instance.FontInstialize(contentText);
	}

	public override void LanguageInitialize()
	{
		tileText.text = languageManage.Instance.PurchaseResultsUI_tileText;
		buttonText.text = languageManage.Instance.PurchaseResultsUI_buttonText;
	}

	/// <summary>
	/// DoOnEntering does not call this. Callers must set result and call it, or contentText keeps
	/// whatever it last showed. The default branch is reached only by a value outside the named
	/// members, and it leaves the text unchanged.
	/// </summary>
	public void Initialize()
    {
        switch (result)
        {
			case (WitchResult.Coin01):
				contentText.text = languageManage.Instance.PurchaseResultsUI_coin01Text;
                break;
			case (WitchResult.Coin02):
				contentText.text = languageManage.Instance.PurchaseResultsUI_coin02Text;
				break;
			case (WitchResult.Hint01):
				contentText.text = languageManage.Instance.PurchaseResultsUI_hint01Text;
				break;
			case (WitchResult.Hint02):
				contentText.text = languageManage.Instance.PurchaseResultsUI_hint02Text;
				break;
			case (WitchResult.Skin02):
				contentText.text = languageManage.Instance.PurchaseResultsUI_skin02Text;
				break;
			case (WitchResult.Skin03):
				contentText.text = languageManage.Instance.PurchaseResultsUI_skin03Text;
				break;
			case (WitchResult.Skin04):
				contentText.text = languageManage.Instance.PurchaseResultsUI_skin04Text;
				break;
			case (WitchResult.Skin05):
				contentText.text = languageManage.Instance.PurchaseResultsUI_skin05Text;
				break;
			case (WitchResult.Skin06):
				contentText.text = languageManage.Instance.PurchaseResultsUI_skin06Text;
				break;
			case (WitchResult.Sunscribe):
				contentText.text = languageManage.Instance.PurchaseResultsUI_sunscribeText;
				break;
			default:
                break;
        }
    }

    public override void DoOnEntering()
	{
        gameObject.SetActive(true);
		// Resetting to transparent black before DOFade makes every opening fade from alpha 0 to
		// 0.3 over 0.3 seconds, even if an earlier fade left the image dim.
		Image image = GetComponent<Image>();
		image.color = new Color(0, 0, 0, 0f);
		image.DOFade(0.3f, 0.3f);
		LanguageInitialize();
		// Both refreshes are null-guarded, so the panel also opens where the shop or the chapter
		// selection is absent.
		if (shopUI.Instance != null)
		{
			shopUI.Instance.AllButtonInitialize();
		}
		
		if (Chapter01SelectLevel.Instance != null)
        {
			Chapter01SelectLevel.Instance.CoinTextInitialize();
        }
	}
	

	public override void DoOnExiting() {
        gameObject.SetActive(false);
	}

	public void Close()
    {
		UIManager.Instance.PopUIPanel();
    }
}

/*
 * Shows a share panel for one achievement. LanguageInitialize sets default texts taken from the
 * Role01 entries and the title. AchieveInitialize swaps the name, content and picture according to
 * achieve. DoOnEntering calls LanguageInitialize last, so text set by AchieveInitialize before the
 * push is overwritten, while the sprite survives. Callers therefore set achieve and call
 * AchieveInitialize after PushUIPanel. Instance is whichever copy ran Awake most recently.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShareAchieveUI : UIBase
{
	public Image baseImage;
			public Image roleImage;
		public Text nameText;
	public Text contentText;
	public Text tileText;
	public WitchAchieve achieve;
	/// <summary>
	/// Assigned in Awake and never cleared, so it stays null until the first copy has been
	/// instantiated.
	/// </summary>
	private static ShareAchieveUI _instance;
	public static ShareAchieveUI Instance
	{
		get { return _instance; }
	}
	private void Awake()
	{
		_instance = this;
	}

	protected override void Start()
	{
		base.Start();
	}

	public override void LanguageInitialize()
	{
		// Fonts are set here rather than in Start, so they are reapplied on every entry.
		languageManage.Instance.FontInstialize(nameText);
		languageManage.Instance.FontInstialize(contentText);
		languageManage.Instance.FontInstialize(tileText);

		nameText.text = languageManage.Instance.Role01BookUI_nameText;
		contentText.text = languageManage.Instance.Role01BookUI_contentText;
		tileText.text = languageManage.Instance.ShareAchieveUI_tileText;
	}

	/// <summary>
	/// Each enum value maps to the matching RoleNNBookUI texts and a Resources sprite with the same
	/// two digits. For example, Achieve05 loads Texts Role05 and sprite "05". Resources.Load
	/// returns null when no such sprite exists, which leaves roleImage without a sprite.
	/// </summary>
	public void AchieveInitialize()
	{
		switch (achieve)
		{
			case WitchAchieve.Achieve01:
				nameText.text = languageManage.Instance.Role01BookUI_nameText;
				contentText.text = languageManage.Instance.Role01BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("01");
				break;
			case WitchAchieve.Achieve02:
				nameText.text = languageManage.Instance.Role02BookUI_nameText;
				contentText.text = languageManage.Instance.Role02BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("02");
				break;
			case WitchAchieve.Achieve03:
				nameText.text = languageManage.Instance.Role03BookUI_nameText;
				contentText.text = languageManage.Instance.Role03BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("03");
				break;
			case WitchAchieve.Achieve04:
				nameText.text = languageManage.Instance.Role04BookUI_nameText;
				contentText.text = languageManage.Instance.Role04BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("04");
				break;
			case WitchAchieve.Achieve05:
				nameText.text = languageManage.Instance.Role05BookUI_nameText;
				contentText.text = languageManage.Instance.Role05BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("05");
				break;
			case WitchAchieve.Achieve06:
				nameText.text = languageManage.Instance.Role06BookUI_nameText;
				contentText.text = languageManage.Instance.Role06BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("06");
				break;
			case WitchAchieve.Achieve07:
				nameText.text = languageManage.Instance.Role07BookUI_nameText;
				contentText.text = languageManage.Instance.Role07BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("07");
				break;
			case WitchAchieve.Achieve08:
				nameText.text = languageManage.Instance.Role08BookUI_nameText;
				contentText.text = languageManage.Instance.Role08BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("08");
				break;
			case WitchAchieve.Achieve09:
				nameText.text = languageManage.Instance.Role09BookUI_nameText;
				contentText.text = languageManage.Instance.Role09BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("09");
				break;
			case WitchAchieve.Achieve10:
				nameText.text = languageManage.Instance.Role10BookUI_nameText;
				contentText.text = languageManage.Instance.Role10BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("10");
				break;
			case WitchAchieve.Achieve11:
				nameText.text = languageManage.Instance.Role11BookUI_nameText;
				contentText.text = languageManage.Instance.Role11BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("11");
				break;
			case WitchAchieve.Achieve12:
				nameText.text = languageManage.Instance.Role12BookUI_nameText;
				contentText.text = languageManage.Instance.Role12BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("12");
				break;
			case WitchAchieve.Achieve13:
				nameText.text = languageManage.Instance.Role13BookUI_nameText;
				contentText.text = languageManage.Instance.Role13BookUI_contentText;
				roleImage.sprite = Resources.Load<Sprite>("13");
				break;
		}
	}
	public override void DoOnEntering()
	{
		gameObject.SetActive(true);
		// The ShareReward key is reset to 0 on every entry.
		PlayerPrefs.SetInt("ShareReward", 0);
		Image image = GetComponent<Image>();
		// The panel's own Image starts fully transparent and fades to half alpha over 0.3 s, while
		// baseImage grows from scale 0 to 1 over the same 0.3 s.
		image.color = new Color(0, 0, 0, 0);
		image.DOFade(0.5f, 0.3f);
		baseImage.transform.localScale = new Vector3(0, 0, 0);
		baseImage.transform.DOScale(1, 0.3f);
		LanguageInitialize();
	}

	public override void DoOnExiting()
	{
		gameObject.SetActive(false);
	}
	public void Close()
	{
		UIManager.Instance.PopUIPanel();
		// StopAllCoroutines only stops coroutines started on this component; it does not stop
		// DOTween tweens.
		StopAllCoroutines();
	}

	public void ShareButton()
	{

	}
	public void ShareSuccess()
	{
		// The result panel is pushed before its fields are set, so its DoOnEntering runs first and
		// Initialize runs afterwards with result Coin01.
		UIManager.Instance.PushUIPanel("PurchaseResultsUI");
		PurchaseResultsUI.Instance.result = PurchaseResultsUI.WitchResult.Coin01;
		PurchaseResultsUI.Instance.Initialize();
	}


	/// <summary>
	/// Order matters: the thirteen values are matched one to one to sprite names "01" to "13" in
	/// AchieveInitialize.
	/// </summary>
	public enum WitchAchieve
	{
		Achieve01,
		Achieve02,
		Achieve03,
		Achieve04,
		Achieve05,
		Achieve06,
		Achieve07,
		Achieve08,
		Achieve09,
		Achieve10,
		Achieve11,
		Achieve12,
		Achieve13
	}
}

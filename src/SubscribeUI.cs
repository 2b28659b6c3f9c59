/*
 * Offers a subscription. The panel fills its texts, fades its background Image from transparent to
 * half alpha over 0.3 s, and keeps the last awakened copy in Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.InteropServices;

public class SubscribeUI : UIBase
{
	public Text tile;
	public Text NoButten;
	public Text Content;
	public Button buySubButton;
	public Text buySubButtonText;
	/// <summary>
	/// "__Internal" binds to native code statically linked into the player, as in iOS builds.
	/// BuySubscription_cat therefore depends on that symbol being present.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void BuySub_ios();
	private static SubscribeUI _instance;
	public static SubscribeUI Instance
	{
		get { return _instance; }
	}
	private void Awake()
	{
		_instance = this;
	}
	protected override void Start()
	{
		// Fonts are applied once in Start, while the texts themselves are refilled on each entry.
		languageManage.Instance.FontInstialize(tile);
		languageManage.Instance.FontInstialize(NoButten);
		base.Start();
	}
	public override void LanguageInitialize()
	{
		tile.text = languageManage.Instance.SubscribeUI_tile;
		NoButten.text = languageManage.Instance.SubscribeUI_NoButten;
		Content.text = languageManage.Instance.SubscribeUI_Content;
	}
	public override void DoOnEntering()
	{
		gameObject.SetActive(true);
		LanguageInitialize();
		Image image = GetComponent<Image>();
		image.color = new Color(0, 0, 0, 0);
		image.DOFade(0.5f, 0.3f);
	}

	public override void DoOnExiting()
	{
		gameObject.SetActive(false);
	}
	public void Close()
	{
		UIManager.Instance.PopUIPanel();
	}
	public void BuySubscription_cat()
	{
		BuySub_ios();
	}
}

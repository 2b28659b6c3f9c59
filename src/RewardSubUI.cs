/*
 * Popup for a subscription reward. Entering shows the no-skin text and shrinks the image to zero;
 * 0.8 seconds later it pauses the game and scales the image up. SubscribeContinue unlocks and
 * reports one still-locked skin. Close resumes time, pops the panel, adds three hints and
 * refreshes the shop and chapter displays.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RewardSubUI : UIBase
{

	/// <summary>
	/// Set in Awake, so Instance returns the panel that awoke last.
	/// </summary>
	private static RewardSubUI _instance;
	public Transform baseImage;

	public Text contentText, tileText, buttonText;

	/// <summary>
	/// LanguageInitialize fills these, so it must run before SubscribeContinue reads them.
	/// </summary>
	string skin04text, skin05text, skin06text, skin02text, skin03text, noSkintext;
	public static RewardSubUI Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	public override void LanguageInitialize()
	{
		tileText.text = languageManage.Instance.RewardSubUI_tile;
		buttonText.text = languageManage.Instance.RewardSubUI_button;

		skin02text = languageManage.Instance.RewardSubUI_skin02text;
		skin03text = languageManage.Instance.RewardSubUI_skin03text;
		skin04text = languageManage.Instance.RewardSubUI_skin04text;
		skin05text = languageManage.Instance.RewardSubUI_skin05text;
		skin06text = languageManage.Instance.RewardSubUI_skin06text;
		noSkintext = languageManage.Instance.RewardSubUI_noSkinText;

		languageManage.Instance.FontInstialize(tileText);
		languageManage.Instance.FontInstialize(buttonText);
		languageManage.Instance.FontInstialize(contentText);
	}

	/// <summary>
	/// Skins are checked in the order Skin04, Skin05, Skin06, Skin03, Skin02, and at most one is
	/// unlocked per call. For example, with Skin04 and Skin05 already unlocked and Skin06 locked,
	/// Skin06's Unlock is written as "1" and its text is shown. When all five are unlocked, nothing
	/// is written and noSkintext is shown.
	/// </summary>
	public void SubscribeContinue()
	{
		if (LevelManger.Instance.ReadXML("Skin04").Unlock == 0)
        {
			LevelManger.Instance.WirteLevelXML ("Skin04", "Unlock", "1");
            contentText.text = skin04text;
        }
        else if (LevelManger.Instance.ReadXML("Skin05").Unlock == 0)
        {
			LevelManger.Instance.WirteLevelXML ("Skin05", "Unlock", "1");
            contentText.text = skin05text;
        }
        else if (LevelManger.Instance.ReadXML("Skin06").Unlock == 0)
        {
			LevelManger.Instance.WirteLevelXML ("Skin06", "Unlock", "1");
            contentText.text = skin06text;
        }
        else if (LevelManger.Instance.ReadXML("Skin03").Unlock == 0)
        {
			LevelManger.Instance.WirteLevelXML ("Skin03", "Unlock", "1");
            contentText.text = skin03text;
        }
        else if (LevelManger.Instance.ReadXML("Skin02").Unlock == 0)
        {
			LevelManger.Instance.WirteLevelXML ("Skin02", "Unlock", "1");
            contentText.text = skin02text;
        }
        else
        {
            contentText.text = noSkintext;
        }

        tileText.text = languageManage.Instance.RewardSubUI_tileContinue;
    }

    public override void DoOnEntering()
    {
        LanguageInitialize();
        contentText.text = noSkintext;
        gameObject.SetActive(true);
        baseImage.localScale = new Vector3(0, 0, 0);
        StartCoroutine(DelayPop());
    }

    private IEnumerator DelayPop()
    {
        // WaitForSeconds counts scaled time, so the delay must pass before timeScale is set to 0.
        // SetUpdate(true) lets the 0.3-second scale tween ignore timeScale, so it still plays
        // while the game is paused.
        yield return new WaitForSeconds(0.8f);
        Time.timeScale = 0;
        baseImage.DOScale(1, 0.3f).SetUpdate(true);
    }

    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        Time.timeScale = 1;
        UIManager.Instance.PopUIPanel();
		// Three hints are added on every Close, whatever the content showed.
		PlayerPrefs.SetInt("hint", PlayerPrefs.GetInt("hint") + 3);
		if (shopUI.Instance != null)
		{
			shopUI.Instance.AllButtonInitialize();
		}

		if (Chapter01SelectLevel.Instance != null)
		{
			Chapter01SelectLevel.Instance.CoinTextInitialize();
		}
	}
}

/*
 * Grants a random coin gift on entry: it closes any active special gift panel, adds the amount to
 * the saved "gameCoin" total, and shows it. Close sets the "IsNotCatMask" flag to 1 and leaves
 * through fadeInOut01's scene fade rather than through UIManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 随机100~119金币
/// </summary>

public class RewardsSpecialGiftUI : UIBase {
	public Text content, tileText, ButtonText;

    string YouGot = "You got ";
    string coins = " coins";


	public override void LanguageInitialize()
	{
		YouGot = languageManage.Instance.RewardsSpecialGiftUI_YouGot;
		coins = languageManage.Instance.RewardsSpecialGiftUI_coins;

		tileText.text = languageManage.Instance.RewardsSpecialGiftUI_tileText;
		ButtonText.text = languageManage.Instance.RewardsSpecialGiftUI_ButtonText;
	}

	protected override void Start()
	{
		languageManage.Instance.FontInstialize(content);
		languageManage.Instance.FontInstialize(tileText);
		languageManage.Instance.FontInstialize(ButtonText);
	}

	public override void DoOnEntering()
    {
		gameObject.SetActive (true);
		LanguageInitialize ();

		if(GameObject.Find("SpecialGiftUI(Clone)") != null)
        {
			GameObject.Find("SpecialGiftUI(Clone)").GetComponent<SpecialGiftUI>().Close();
		}

		// The upper bound is excluded, so the gift is 100 to 119 coins.
		int count = Random.Range (100, 120);
		content.text = YouGot + count.ToString () + coins;
		PlayerPrefs.SetInt ("gameCoin", PlayerPrefs.GetInt ("gameCoin") + count);

		// Moves the panel one place earlier among its siblings. In a UI canvas, earlier siblings
		// draw beneath later ones.
		transform.SetSiblingIndex (transform.GetSiblingIndex () - 1);
	}
	public override void DoOnExiting() {
    }

    public void Close()
    {
		PlayerPrefs.SetInt ("IsNotCatMask", 1);
		fadeInOut01.Instance.FadeInToLevelUIScenc();
    }
}

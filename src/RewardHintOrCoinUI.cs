/*
 * On each entry, grants either one hint or a random number of coins and saves it to PlayerPrefs.
 * It then refreshes the chapter coin text and the shop buttons.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 广告跳出，有25%给提示  75%给金币
/// </summary>
public class RewardHintOrCoinUI : UIBase
{
    public Text content, tileText, ButtonText;

    string YouGot = "You got ";
    string coins = " coins";
    string YouGot1Hint = "You Got 1 Hints";

    protected override void Start()
    {
        languageManage.Instance.FontInstialize(content);
        languageManage.Instance.FontInstialize(tileText);
        languageManage.Instance.FontInstialize(ButtonText);
    }

    public override void LanguageInitialize()
	{
		YouGot1Hint = languageManage.Instance.RewardHintOrCoinUI_YouGot1Hint;
		YouGot = languageManage.Instance.RewardHintOrCoinUI_YouGot;
		coins = languageManage.Instance.RewardHintOrCoinUI_coins;

		tileText.text = languageManage.Instance.RewardHintOrCoinUI_tileText;
		ButtonText.text = languageManage.Instance.RewardHintOrCoinUI_ButtonText;
	}

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
		LanguageInitialize();
        // index is 0 to 3 and only 1 grants the hint. A hint therefore comes one time in four
        // (25%), and coins come the other three times.
        int index = Random.Range(0, 4);
        if (index == 1)
        {
            // GetInt yields 0 for a missing key, so the first hint stores 1.
            PlayerPrefs.SetInt("hint", PlayerPrefs.GetInt("hint") + 1);
            content.text = YouGot1Hint;
        }
        else
        {
            // Same roll as the coin panel: 50 to 99 coins, because the upper bound is excluded.
            int count = Random.Range(50, 100);
            content.text = YouGot + count.ToString() + coins;
            PlayerPrefs.SetInt("gameCoin", PlayerPrefs.GetInt("gameCoin") + count);
        }
		// Runs on both branches and needs Chapter01SelectLevel.Instance and an active
		// "shopUI(Clone)" object.
		Chapter01SelectLevel.Instance.CoinTextInitialize();
		GameObject.Find ("shopUI(Clone)").GetComponent<shopUI> ().AllButtonInitialize ();
    }

    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        UIManager.Instance.PopUIPanel();
    }
}

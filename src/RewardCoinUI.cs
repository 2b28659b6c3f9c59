/*
 * Grants a random coin reward each time the panel enters. It localizes its text, adds the amount
 * to the saved "gameCoin" total, shows it, and then refreshes the chapter coin text and the shop
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 广告奖励: 随机50~99金币
/// </summary>
public class RewardCoinUI : UIBase
{
    public Text content, tileText, ButtonText;

    string YouGot = "You got ";
    string coins = " coins";

    protected override void Start()
    {
        languageManage.Instance.FontInstialize(content);
        languageManage.Instance.FontInstialize(tileText);
        languageManage.Instance.FontInstialize(ButtonText);
    }

    public override void LanguageInitialize()
	{
		YouGot = languageManage.Instance.RewardCoinUI_YouGot;
        coins = languageManage.Instance.RewardCoinUI_coins;

		tileText.text = languageManage.Instance.RewardCoinUI_tileText;
		ButtonText.text = languageManage.Instance.RewardCoinUI_ButtonText;
	}

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
        LanguageInitialize();
        // The int overload of Random.Range excludes its upper bound, so count is 50 to 99. For
        // example, 73 yields "You got 73 coins" with the default fragments.
        int count = Random.Range(50, 100);
        content.text = YouGot + count.ToString() + coins;
        PlayerPrefs.SetInt("gameCoin", PlayerPrefs.GetInt("gameCoin") + count);

        // Neither lookup is null-checked, so Chapter01SelectLevel.Instance and an active object
        // named "shopUI(Clone)" with a shopUI component must both exist.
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

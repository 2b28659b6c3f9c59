/*
 * Adds one saved hint whenever the panel enters and shows the localized message. Close pops the
 * panel and sets Time.timeScale back to 1. UseHintSence pops it too; if a hint is available, it
 * spends one and starts the hint sequence through a freshly loaded fade object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// 广告跳出，给1个提示
/// </summary>
public class RewardHintUI : UIBase
{
    public Text text, tile, ButtonText, ButtonLater;

    string YouGot1Hint = "You Got 1 Hints";

    protected override void Start()
    {
        languageManage.Instance.FontInstialize(text);
        languageManage.Instance.FontInstialize(tile);
        languageManage.Instance.FontInstialize(ButtonText);
        languageManage.Instance.FontInstialize(ButtonLater);
    }

    public override void LanguageInitialize()
	{
		tile.text = languageManage.Instance.RewardHintUI_tile;
		YouGot1Hint = languageManage.Instance.RewardHintUI_YouGot1Hint;

		ButtonText.text = languageManage.Instance.RewardHintUI_ButtonText;
		ButtonLater.text = languageManage.Instance.RewardHintUI_ButtonLater;
	}

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
		LanguageInitialize();
        PlayerPrefs.SetInt("hint", PlayerPrefs.GetInt("hint") + 1);
        text.text = YouGot1Hint;
    }

    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        UIManager.Instance.PopUIPanel();
		// Normal game speed is restored on this path only; UseHintSence leaves Time.timeScale as
		// it is.
		Time.timeScale = 1;
    }

    public void UseHintSence()
	{
		UIManager.Instance.PopUIPanel();
		// The saved count is checked before spending, so this path never takes it below 0.
		if (PlayerPrefs.GetInt("hint") > 0)
		{
			PlayerPrefs.SetInt("hint", PlayerPrefs.GetInt("hint") - 1);
			// DOTween.timeScale is DOTween's own global speed, separate from Time.timeScale. It is
			// set to 1 before the fade object's tweens begin.
			DOTween.timeScale = 1;
			// The "fadeInOut" prefab is loaded from Resources and instantiated on each call, and
			// its FadeInOut component runs GameHint.
			GameObject fadeInOutObj = Instantiate(Resources.Load("fadeInOut")) as GameObject;
			fadeInOutObj.GetComponent<FadeInOut>().GameHint();
		}
	}
}

/*
 * First page of the character book. Entering shows the page, hides NextButton while "role02" is
 * locked, fades in the fadeInOut01 overlay if it is inactive, and applies localized text. Exiting
 * hides the page and fades the overlay out over 0.3 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Role01BookUI : UIBase {
	public Button NextButton;

	public Text nameText, contentText, instructionText;

	protected override void Start()
	{
		languageManage.Instance.FontInstialize(nameText);
		languageManage.Instance.FontInstialize(contentText);
		languageManage.Instance.FontInstialize(instructionText);

		base.Start();
	}

	public override void LanguageInitialize()
	{
		nameText.text = languageManage.Instance.Role01BookUI_nameText;
		contentText.text = languageManage.Instance.Role01BookUI_contentText;
		instructionText.text = languageManage.Instance.Role01BookUI_instructionText;
	}

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
		// An Unlock value of 0 means locked. Any other value leaves NextButton as it was.
		if (LevelManger.Instance.ReadXML ("role02").Unlock == 0)
		{
			NextButton.gameObject.SetActive (false);
		}

		if(fadeInOut01.Instance.gameObject.activeSelf == false)
        {
			fadeInOut01.Instance.FadeIn();
		}
		LanguageInitialize ();
	}

    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
		fadeInOut01.Instance.FadeOut(0.3f);
	}

    public void Close()
    {

        UIManager.Instance.PopUIPanel();
    }

    /// <summary>
    /// Hides this page itself and opens Role02BookUI with PushUIPanel; PopUIPanel is not called.
    /// </summary>
    public void NextPage()
    {
        gameObject.SetActive(false);
        UIManager.Instance.PushUIPanel("Role02BookUI");
    }
}

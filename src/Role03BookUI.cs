/*
 * Third page of the character book, linked to Role02BookUI and Role04BookUI. Entering shows the
 * page, hides NextButton while "role04" is locked, fades in fadeInOut01 if it is inactive, and
 * applies localized text. Exiting hides the page and fades the overlay out over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Role03BookUI : UIBase {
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
		nameText.text = languageManage.Instance.Role03BookUI_nameText;
		contentText.text = languageManage.Instance.Role03BookUI_contentText;
		instructionText.text = languageManage.Instance.Role03BookUI_instructionText;
	}

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
        // Unlock 0 marks "role04" as locked, and only that value hides NextButton.
        if(LevelManger.Instance.ReadXML("role04").Unlock == 0)
        {
            NextButton.gameObject.SetActive(false);
        }

        if (fadeInOut01.Instance.gameObject.activeSelf == false)
        {
            fadeInOut01.Instance.FadeIn();
        }
		LanguageInitialize();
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
    /// Previous and Next both deactivate this page before pushing the neighbour with PushUIPanel;
    /// no pop is made.
    /// </summary>
    public void Previous()
    {
        gameObject.SetActive(false);
        UIManager.Instance.PushUIPanel("Role02BookUI");
    }

    public void Next()
    {
        gameObject.SetActive(false);
        UIManager.Instance.PushUIPanel("Role04BookUI");
    }
}

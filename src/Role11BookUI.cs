/*
 * Fills one role book page's name, content and instruction texts from languageManage and links the
 * page to Role10BookUI and Role12BookUI through UIManager. On entering, the page hides NextButton
 * while the role12 record read by LevelManger has Unlock equal to 0. It calls fadeInOut01's FadeIn
 * only when that object is inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Role11BookUI : UIBase
{
	public Button NextButton;
	public Text nameText;
	public Text contentText;
	public Text instructionText;

	protected override void Start()
	{
		languageManage.Instance.FontInstialize(nameText);
		languageManage.Instance.FontInstialize(contentText);
		languageManage.Instance.FontInstialize(instructionText);
		base.Start();
	}
	public override void LanguageInitialize()
	{
		nameText.text = languageManage.Instance.Role11BookUI_nameText;
		contentText.text = languageManage.Instance.Role11BookUI_contentText;
		instructionText.text = languageManage.Instance.Role11BookUI_instructionText;
	}
	public override void DoOnEntering()
	{
		gameObject.SetActive(true);
		// Nothing in this class turns the button back on, so once it is hidden it stays hidden on
		// later entries of this same instance.
		if (LevelManger.Instance.ReadXML("role12").Unlock == 0)
		{
			NextButton.gameObject.SetActive(false);
		}
		if (!fadeInOut01.Instance.gameObject.activeSelf)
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
	public void Previous()
	{

		gameObject.SetActive(false);
		// Turning a page pushes the neighbour instead of popping, so each turn adds a stack entry
		// and Close removes only the top one.
		UIManager.Instance.PushUIPanel("Role10BookUI");
	}
	public void Next()
	{
		gameObject.SetActive(false);
		UIManager.Instance.PushUIPanel("Role12BookUI");
	}
}

/*
 * Sets its text from languageManage and places itself three from the end among its siblings.
 * ShowTutorial fades the image and text to full alpha over 0.3 s. DoOnExiting pops the UIManager
 * stack rather than hiding the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialUI : UIBase
{
	public Image tutorialImage;
	public Text tutorialText;

	public override void DoOnEntering()
	{
		tutorialText.text = languageManage.Instance.TutorialUI_Text;
		gameObject.SetActive(true);
		transform.SetSiblingIndex(transform.parent.childCount - 3);
	}

	public override void DoOnExiting()
	{
		UIManager.Instance.PopUIPanel();
	}
	public void ShowTutorial()
	{
		tutorialImage.DOFade(1, 0.3f);
		tutorialText.DOFade(1, 0.3f);
	}
}

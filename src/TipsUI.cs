/*
 * Shows a level tip bubble. The tip strings are cached from languageManage, and on entry the
 * bubble's position and text are picked from the active scene's name. Closing re-enables the
 * player's isActiveEnemy, pops the panel and starts MainUIController's hint. In scene "2", closing
 * also pushes GuiteHint while that level's record has Cleared equal to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TipsUI : UIBase
{
	public Transform introduceText;
	private Transform player;

	//引导
	string tip01Text;
	/// <summary>
	/// The strings hold whatever language was current at the last LanguageInitialize call, which
	/// DoOnEntering makes on every entry.
	/// </summary>
	string tip02Text;
	string tip03Text;
	string tip04Text;
	string tip05Text;
	string tip06Text;
	string tip07Text;
	string tip08Text;
	string tip09Text;
	string tip10Text;
	string tip11Text;
	string tip12Text;
	string tip13Text;
	string tip14Text;
	string tip15Text;
	public override void LanguageInitialize()
	{
		tip01Text = languageManage.Instance.TipsUI_tip01Text;
		tip02Text = languageManage.Instance.TipsUI_tip02Text;
		tip03Text = languageManage.Instance.TipsUI_tip03Text;
		tip04Text = languageManage.Instance.TipsUI_tip04Text;
		tip05Text = languageManage.Instance.TipsUI_tip05Text;
		tip06Text = languageManage.Instance.TipsUI_tip06Text;
		tip07Text = languageManage.Instance.TipsUI_tip07Text;
		tip08Text = languageManage.Instance.TipsUI_tip08Text;
		tip09Text = languageManage.Instance.TipsUI_tip09Text;
		tip10Text = languageManage.Instance.TipsUI_tip10Text;
		tip11Text = languageManage.Instance.TipsUI_tip11Text;
		tip12Text = languageManage.Instance.TipsUI_tip12Text;
		tip13Text = languageManage.Instance.TipsUI_tip13Text;
		tip14Text = languageManage.Instance.TipsUI_tip14Text;
		tip15Text = languageManage.Instance.TipsUI_tip15Text;
		languageManage.Instance.FontInstialize(introduceText.GetComponent<Text>());
	}
	protected override void Start()
	{
		// FindWithTag returns null when no object is tagged Player, so reading transform throws
		// here. Close relies on this field having been set.
		player = GameObject.FindWithTag("Player").transform;
		base.Start();
	}
	public override void DoOnEntering()
	{
		// This runs before the switch so the chosen string reflects the current language.
		LanguageInitialize();
		gameObject.SetActive(true);
		// Places the panel just below the last child: with 10 children under the parent it gets
		// index 8, so only the last sibling draws above it.
		transform.SetSiblingIndex(transform.parent.childCount - 2);
		// A scene name not listed, such as "3", matches no case, so the panel keeps the position
		// and text from its previous entry.
		switch (SceneManager.GetActiveScene().name)
		{
			case "1":
				transform.localPosition = new Vector3(27, 55, 0);
				introduceText.GetComponent<Text>().text = tip01Text;
				break;
			case "2":
				transform.localPosition = new Vector3(113, 68, 0);
				introduceText.GetComponent<Text>().text = tip02Text;
				break;
			case "4":
				transform.localPosition = new Vector3(-173, 37, 0);
				introduceText.GetComponent<Text>().text = tip04Text;
				break;
			case "8":
				transform.localPosition = new Vector3(110, 37, 0);
				introduceText.GetComponent<Text>().text = tip05Text;
				break;
			case "12":
				transform.localPosition = new Vector3(-44, 109, 0);
				introduceText.GetComponent<Text>().text = tip06Text;
				break;
			case "19":
				transform.localPosition = new Vector3(138, 109, 0);
				introduceText.GetComponent<Text>().text = tip07Text;
				break;
			case "26":
				transform.localPosition = new Vector3(-43, 40, 0);
				introduceText.GetComponent<Text>().text = tip08Text;
				break;
			case "34":
				transform.localPosition = new Vector3(-3, 99, 0);
				introduceText.GetComponent<Text>().text = tip09Text;
				break;
			// Scenes 42, 51, 60, 67, 76 and 89 all share the position (-60, 85) and differ only in
			// text.
			case "42":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip10Text;
				break;
			case "51":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip11Text;
				break;
			case "60":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip12Text;
				break;
			case "67":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip13Text;
				break;
			case "76":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip14Text;
				break;
			case "89":
				transform.localPosition = new Vector3(-60, 85, 0);
				introduceText.GetComponent<Text>().text = tip15Text;
				break;
		}
	}

	public override void DoOnExiting()
	{
		gameObject.SetActive(false);
	}
	public void Close()
	{
		player.GetComponent<playerController>().isActiveEnemy = true;
		// The pop comes before StartHint and before any new push, so GuiteHint goes on the stack
		// after this panel has been removed.
		UIManager.Instance.PopUIPanel();
		MainUIController.Instance.StartHint();
		switch (SceneManager.GetActiveScene().name)
		{
			case "1":
				break;
			case "2":
				// Only scene "2" has a follow-up; the "1" case and any other scene do nothing
				// more.
				if (LevelManger.Instance.ReadXML("2").Cleared == 0)
				{
					UIManager.Instance.PushUIPanel("GuiteHint");
				}
				break;
		}
	}
}

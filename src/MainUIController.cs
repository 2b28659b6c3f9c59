using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 关卡主界面: the level's own buttons, the star rewards, and whether a guide, hint or pause panel
/// holds the board (IsHint).
/// </summary>
public class MainUIController : MonoBehaviour
{
	public static bool IsHint;
	public Transform HintHand;
	public GameObject levelButtons;

	public int NoStarMoney;
	public int OneStarMoney;
	public int TowStarMoney;
	public int ThreeStarMoney;
	public int StarCount;

	private static MainUIController _instance;
	public static MainUIController Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	// A level opens on its ready panel; one not cleared yet tells its story first.
	void Start()
	{
		UIManager.Instance.PushUIPanel("GameReadyUI");
		if (LevelManger.Instance.ReadXML(SceneManager.GetActiveScene().name).Cleared == 0)
		{
			UIManager.Instance.PushUIPanel("DialogueUI");
		}
	}

	public void HidenButton()
	{
		levelButtons.SetActive(false);
	}

	public void ShowButton()
	{
		levelButtons.SetActive(true);
	}

	public void StartHint()
	{
		IsHint = false;
	}

	public void noviceBootUI()
	{
		IsHint = true;
	}
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景遮罩: the scene's dark overlay, inactive until a panel fades it in.
/// </summary>
public class fadeInOut01 : MonoBehaviour
{
	private Image image;

	private static fadeInOut01 _instance;
	public static fadeInOut01 Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
		image = GetComponent<Image>();
		gameObject.SetActive(false);
	}

	public void FadeIn()
	{
		gameObject.SetActive(true);
		image.color = new Color(0, 0, 0, 0);
		image.DOFade(0.5f, 0.3f);
	}

	public void FadeOut(float time)
	{
		image.DOFade(0, time).OnComplete(FadeOutOnComplete);
	}

	private void FadeOutOnComplete()
	{
		gameObject.SetActive(false);
	}

	// Runs in unscaled time, so it also fades while the game is paused.
	public void FadeInToLevelUIScenc()
	{
		gameObject.SetActive(true);
		image.color = new Color(0, 0, 0, 0);
		image.DOFade(1, 0.5f).SetUpdate(true).OnComplete(LevelUISceneOnComplete);
	}

	private void LevelUISceneOnComplete()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("UIChange");
	}
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// On the fadeInOut prefab: fades the screen out, then the level starts again.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	// The hint panels pause time, so the fade runs in unscaled time.
	public void GameHint()
	{
		Image image = GetComponent<Image>();
		image.color = new Color(0, 0, 0, 0);
		image.DOFade(1, 0.5f).SetUpdate(true).OnComplete(GameHintOnComplete);
	}

	private void GameHintOnComplete()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}

/*
 * Presents a timed gift offer. Entering stops the starUI clone's level change and scales TV up
 * from 0. It also runs timeSlider from 1 down to 0 linearly over 4 s. If the countdown finishes,
 * IsNotCatMask is set to 1 and the level UI scene fade starts; Close kills the tween so that never
 * happens.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SpecialGiftUI : UIBase
{
	public Transform TV;
	public Slider timeSlider;
	private Tweener doTimeSlider;
		public Text tile;
	protected override void Start()
	{
		languageManage.Instance.FontInstialize(tile);
		base.Start();
	}
	public override void LanguageInitialize()
	{
		tile.text = languageManage.Instance.SpecialGiftUI_tile;
	}

	public override void DoOnEntering()
	{
		gameObject.SetActive(true);
		LanguageInitialize();
		// GameObject.Find returns null when no active starUI(Clone) exists, and GetComponent on it
		// then throws.
		starUI star = GameObject.Find("starUI(Clone)").GetComponent<starUI>();
		star.StopGotoLevelScene();
		TV.localScale = new Vector3(0, 0, 0);
		TV.DOScale(1, 0.3f);
		timeSlider.value = 1;
		doTimeSlider = timeSlider.DOValue(0, 4f).OnComplete(timeSliderOnComplete).SetEase(Ease.Linear);
		// Moves the panel one place earlier among its siblings, so the object that was just before
		// it now draws over it.
		transform.SetSiblingIndex(transform.GetSiblingIndex() - 1);
	}

	public override void DoOnExiting()
	{
		gameObject.SetActive(false);
	}

	void timeSliderOnComplete()
	{
		PlayerPrefs.SetInt("IsNotCatMask", 1);
		fadeInOut01.Instance.FadeInToLevelUIScenc();
	}

	public void ShowVideoButten()
	{
		// DOTween tweens run on scaled time by default, so the countdown halts while timeScale is
		// 0.
		Time.timeScale = 0;
		SoundManager.Instance.Mute = true;
	}
	public void Close()
	{
		doTimeSlider.Kill();
		gameObject.SetActive(false);
	}
}

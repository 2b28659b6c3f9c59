/*
 * A UIBase panel that activates itself on entering, refreshing the sound button, and deactivates
 * itself on exiting, while Close pops it from UIManager. Each sound tap flips SoundManager's mute,
 * sets the effect volume to match, and swaps the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 声音设置界面: the sound switch of the main menu.
/// </summary>
public class ConfigUI : UIBase
{
	public Image soundButton;

	public override void DoOnEntering()
	{
		gameObject.SetActive(true);
		SoundButtonInitialize();
	}

	public override void DoOnExiting()
	{
		gameObject.SetActive(false);
	}

	public void Close()
	{
		UIManager.Instance.PopUIPanel();
	}

	public void OnSoundButton()
	{
		SoundManager.Instance.Mute = !SoundManager.Instance.Mute;
		SoundManager.Instance.EffectVolume = SoundManager.Instance.Mute ? 0 : 1;
		SoundButtonInitialize();
	}

	private void SoundButtonInitialize()
	{
		soundButton.sprite = Resources.Load<Sprite>(SoundManager.Instance.Mute ? "button_gameplay_soundOff" : "button_gameplay_sound");
	}
}

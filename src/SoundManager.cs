/*
 * Plays background music through BGMSource, which gets the bgm clip at Start, and plays effects
 * through EffectSource as one-shots at EffectVolume. Mute reads the music source's flag and writes
 * the flags of both sources at once.
 */
using UnityEngine;

/// <summary>
/// 声音管理: background music and sound effects, clips loaded from Resources by name.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioSource BGMSource;
	public AudioSource EffectSource;
	public float EffectVolume = 1;

	private static SoundManager _instance;
	public static SoundManager Instance
	{
		get { return _instance; }
	}

	public bool Mute
	{
		get { return BGMSource.mute; }
		set { BGMSource.mute = EffectSource.mute = value; }
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		BGMSource.clip = Resources.Load<AudioClip>("bgm");
		BGMSource.Play();
	}

	public void PlayButtonAudio()
	{
		PlayAudio("button");
	}

	public void PlayAudio(string clipName)
	{
		EffectSource.PlayOneShot(Resources.Load<AudioClip>(clipName), EffectVolume);
	}

	public void StopBGM()
	{
		BGMSource.Stop();
	}
}

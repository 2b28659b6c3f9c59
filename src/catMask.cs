using DG.Tweening;
using UnityEngine;

/// <summary>
/// 猫形遮罩: opens over a new scene and shrinks before the next one loads.
/// </summary>
public class catMask : MonoBehaviour
{
	public float scaleTime = 0.8f;

	private static catMask _instance;
	public static catMask Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	// A scene reached through a fade (IsNotCatMask 1) opens without the mask.
	void Start()
	{
		if (PlayerPrefs.GetInt("IsNotCatMask") != 1)
		{
			transform.localScale = new Vector3(0, 0, 0);
			transform.DOScale(1, scaleTime);
		}
	}

	public void ScaleSmall()
	{
		transform.DOScale(0, scaleTime);
	}
}

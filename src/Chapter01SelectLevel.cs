/*
 * Keeps the last awakened instance in a static and writes the saved gameCoin count, 0 when unset,
 * into coinText at Start or on request.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 第一章选关界面: shows the player's coins.
/// </summary>
public class Chapter01SelectLevel : MonoBehaviour
{
	public Text coinText;

	private static Chapter01SelectLevel _instance;
	public static Chapter01SelectLevel Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		CoinTextInitialize();
	}

	public void CoinTextInitialize()
	{
		coinText.text = PlayerPrefs.GetInt("gameCoin").ToString();
	}
}

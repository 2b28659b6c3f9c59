using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player: the level's enemies and belts, whether the enemies move, and OnWork, raised each time
/// the player works.
/// </summary>
public class playerController : MonoBehaviour
{
	public List<Transform> allEnemy = new List<Transform>();
	public List<Transform> allTransmission = new List<Transform>();
	public bool isActiveEnemy;

	public delegate void WorkHandler(GameObject target);
	public event WorkHandler OnWork;

	public void Work(GameObject target)
	{
		if (OnWork != null)
		{
			OnWork(target);
		}
	}
}

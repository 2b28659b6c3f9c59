/*
 * Keeps the screen awake and fits m_width world units across the main camera's width.
 */
using UnityEngine;

public class CameraFit : MonoBehaviour {
	public float m_width = 19.5f;

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		float h=m_width*Screen.height/Screen.width/2;
		Camera.main.orthographicSize=h;
	}

}

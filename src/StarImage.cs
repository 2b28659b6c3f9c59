/*
 * BeLight makes this object's Image, the linked image and the text opaque white.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarImage : MonoBehaviour
{
	public Image image;
	public Text text;
	public void BeLight()
	{
		GetComponent<Image>().color = new Color(1, 1, 1, 1);
		image.color = new Color(1, 1, 1, 1);
		text.color = new Color(1, 1, 1, 1);
	}
}

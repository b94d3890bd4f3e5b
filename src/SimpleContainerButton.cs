/*
 * Holds an icon image and a title text for other code to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleContainerButton : MonoBehaviour {
	public Image icon;
	public Text title;
}

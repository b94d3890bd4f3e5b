/*
 * Holds one test-panel row's labels and buttons, which AdTestScript fills and wires.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdTestElement : MonoBehaviour
{
	public Text title, bannerText, interstitialText, videoText;
	public GameObject bannerButton, interstitialButton, videoButton;
	// Use this for initialization
	void Start ()
	{
	
	}
}

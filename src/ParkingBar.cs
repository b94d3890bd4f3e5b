/*
 * Blanks its timer label each time it is enabled; the other fields are only held.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingBar : MonoBehaviour {
	public GameObject countDownObject;
	public Slider progressBar;
	public Text timerLabel;

	void OnEnable() {
		timerLabel.text = string.Empty;
	}
}

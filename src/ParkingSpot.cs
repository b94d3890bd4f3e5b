/*
 * Marks a level waypoint, either a checkpoint or a parking place; setFocus restores full alpha,
 * reactivates it and shows the focused or the disabled visual.
 */
using UnityEngine;

public class ParkingSpot: MonoBehaviour {

	public ParkingSpotType type;
	public GameObject focusGameObject;
	public GameObject disabledGameObject;

	public void setFocus(bool value) {
		GetComponent<AlphaCollector>().alpha = 1f;
		gameObject.SetActive(true);
		focusGameObject.SetActive(value);
		disabledGameObject.SetActive(!value);
	}

	public enum ParkingSpotType {
		CheckPoint,
		ParkingPlace
	}
}

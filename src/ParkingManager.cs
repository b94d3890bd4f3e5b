/*
 * Keeps an arrow hovering above the player car and pointing at the current spot, hidden within 5
 * units of it. The arrow is created on the first Update with a prefab set and placed from the next
 * frame on.
 */
using UnityEngine;

public class ParkingManager : MonoBehaviour {

	public GameObject playerCar;
	public GameObject arrowCarPrefab;
	private GameObject arrowCar;

	public Vector3 ARROW_OFFSET = new Vector3(0f,4f,0f);

	private void Update() {
		updateArrow();
	}

	private void updateArrow() {
		if (arrowCar != null) {
			arrowCar.SetActive((Vector3.Distance(playerCar.transform.position, CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position) > 5.0f));
			arrowCar.transform.position = playerCar.transform.position + ARROW_OFFSET;
			// The target uses the arrow's own height, so it turns only around the vertical axis.
			arrowCar.transform.LookAt(new Vector3(CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position.x, arrowCar.transform.position.y, CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position.z));
		}
		else
		{
			if(arrowCarPrefab != null) arrowCar = Instantiate(arrowCarPrefab);
		}
	}
}

/*
 * Holds one level's spots and time thresholds and runs its goal logic on each frame GameHud is in
 * Game. initialize places truck and trailer at the start and scales speed by the garage upgrade.
 * mUpdate measures the trailer's distance and heading to the current spot. Checkpoints pass within
 * 6 units; parking places need the trailer held close and aligned for 5 s, with progress sent to
 * closeToPark. The last spot calls winGame.
 */
using UnityEngine;

public class LevelClass : MonoBehaviour {

	const float MAX_DISTANCE_CHECK = 6f;
	const float MAX_DISTANCE_TO_PARK = 1.4f;
	const float MAX_ROTATION_TO_PARK = 5f;
	const float TIME_TO_PARK = 5f;

	public GameObject mapObject;
	public float[] timeLevel;
	public GameObject startPoint;
	public ParkingSpot[] parkingSpotArray;
	internal int currentSpotIndex;
	internal bool isParking;

	float winTimer;

	/// <summary>
	/// Focuses only the first spot, resets the time scale, puts truck and trailer at the start
	/// point with the truck's crash check on, then applies the speed upgrade.
	/// </summary>
	public void initialize() {
		currentSpotIndex = 0;
		for (int i = 0; i < parkingSpotArray.Length; i++) {
			parkingSpotArray[i].setFocus(i == 0);
		}

		Time.timeScale = 1f;
		var startTransform = startPoint.transform;
		game.playerCar.transform.position = startTransform.position;
		game.playerCar.transform.eulerAngles = startTransform.eulerAngles;
		// A pause after a hit ends with its coroutine, which leaving the level stops.
		game.playerCar.GetComponent<CarCollider>().enabled = true;
		game.trailerCar.transform.eulerAngles = new Vector3(0.0f, game.playerCar.transform.eulerAngles.y, 0.0f);

		// The trailer goes 11 units straight behind the truck: adding π to the yaw points
		// backward, so at yaw 0 the offset is (0, 0.1, -11).
		float distance = 11.0f;
		float angle = (Mathf.PI / 180.0f) * (game.playerCar.transform.eulerAngles.y) + Mathf.PI;
		game.trailerCar.transform.position = game.playerCar.transform.position + new Vector3(distance * Mathf.Sin(angle), 0.1f, distance * Mathf.Cos(angle));

		var evp = game.playerCar.GetComponent<EVP.VehicleController>();
		float upgradeLevel = DataManager.Instance.upgradeLevel;
		// With upgradeLevel 0.5 the truck gets forward speed 50, reverse 45 and drive force 15000.
		evp.maxSpeedForward = Mathf.Lerp(40f, 60f, upgradeLevel);
		evp.maxSpeedReverse = evp.maxSpeedForward - 5f;
		evp.maxDriveForce = Mathf.Lerp(10000f, 20000f, upgradeLevel);
	}

	public void mUpdate() {

		// Distance and heading come from the trailer, so the trailer is what must reach each spot.
		float distance = Vector3.Distance(game.trailerCar.transform.position, currentSpot.transform.position);
		float angle = Mathf.Abs(Mathf.DeltaAngle(game.trailerCar.transform.eulerAngles.y, currentSpot.transform.eulerAngles.y));

		switch (currentSpot.type) {
			case ParkingSpot.ParkingSpotType.CheckPoint:
				if (distance < MAX_DISTANCE_CHECK) {
					if (currentSpotIndex == parkingSpotArray.Length - 1) {
						game.winGame();
					}
					else {
						goNextSpot();
						game.hitCheckPoint();
					}
				}
				break;
			case ParkingSpot.ParkingSpotType.ParkingPlace:
				// Sums two clamped ramps: distance past 1.4 over 6 and angle past 5° over 30°. At
				// 2.6 units and 11° it is 0.2 + 0.2 = 0.4; it drops below 0.1 only when nearly in
				// place.
				float notparking = Mathf.Clamp01(Mathf.Clamp01((distance - MAX_DISTANCE_TO_PARK) / MAX_DISTANCE_CHECK)
						+ Mathf.Clamp01((angle - MAX_ROTATION_TO_PARK) / 30f));
				// Entering the zone arms a 5 s timer; leaving cancels it, and entering again
				// restarts the full 5 s.
				if (notparking < .1f && !isParking) {
					isParking = true;
					winTimer = TIME_TO_PARK;
				}
				if (notparking > .1f && isParking) {
					isParking = false;
				}
				// The countdown sent is winTimer + 1, so the label rounds from 6 down to 1, not to
				// 0.
				game.closeToPark(notparking, isParking, winTimer + 1f);
				if (isParking) {
					winTimer -= Time.deltaTime;
					// On success the bar is reset and the next spot is focused, or the level is
					// won on the last spot.
					if (winTimer <= 0f) {
						isParking = false;
						game.closeToPark(1f, false, 1f);
						if (currentSpotIndex == parkingSpotArray.Length - 1) {
							game.winGame();
						}
						else {
							goNextSpot();
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Fades out and deactivates the finished spot, then focuses the next; both callers check for
	/// the last index first, so the index stays in range.
	/// </summary>
	public void goNextSpot() {
		var go = currentSpot.gameObject;
		Utils.playTween(go, false, null, delegate (GameObject obj) {
			go.SetActive(false);
		});
		currentSpotIndex++;
		currentSpot.setFocus(true);
	}

	public ParkingSpot currentSpot {
		get {
			return parkingSpotArray[currentSpotIndex];
		}
	}

	public GameHud game {
		get {
			return GameHud.Instance;
		}
	}
}

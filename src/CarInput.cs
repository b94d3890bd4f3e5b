using UnityEngine;

/// <summary>
/// Hands GameController's driving axes to the truck's vehicle controller.
/// </summary>
public class CarInput : MonoBehaviour {
	void FixedUpdate() {
		GameController input = CustomUnitySingleton<GameController>.Instance;
		EVP.VehicleController vehicle = GetComponent<EVP.VehicleController>();
		vehicle.steerInput = input.steer;
		vehicle.throttleInput = input.throttleReverse;
		vehicle.brakeInput = input.brake;
		vehicle.handbrakeInput = input.handBrake;
	}
}

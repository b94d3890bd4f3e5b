// Stand-in for the vehicle physics package (EVP): the driver's inputs and limits are kept as data;
// no physics is simulated.
using UnityEngine;

namespace EVP {
	public class VehicleController : MonoBehaviour {
		public float maxSpeedForward = 27f, maxSpeedReverse = 12f, maxDriveForce = 2000f;
		public float steerInput, throttleInput, brakeInput, handbrakeInput;
	}

	public class RigidbodyPause : MonoBehaviour {
		public bool pause;
	}

	public class TireMarksRenderer : MonoBehaviour { }

	public class TireParticleEmitter : MonoBehaviour { }
}

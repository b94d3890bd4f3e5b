/*
 * Per-vehicle camera settings set in the Inspector: transforms to aim at or view from, plus
 * distance, height and damping.
 */
using UnityEngine;

namespace EVP
{
	public class VehicleViewConfig : MonoBehaviour
	{
		public Transform lookAtPoint;
		public Transform driverView;
		public float viewDistance = 10.0f;
		public float viewHeight = 3.5f;
		public float viewDamping = 3.0f;
		public float viewMinHeight;
		public float viewMinDistance = 3.8f;
	}

}

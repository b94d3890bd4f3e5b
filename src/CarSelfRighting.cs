/*
 * Rights a car that has been tilted past sideways and slow for waitTime seconds. lastOkTime holds
 * the last upright or moving moment, and RightCar lifts the car one unit and levels it while
 * keeping its heading.
 */
using UnityEngine;

public class CarSelfRighting : MonoBehaviour
{
	float lastOkTime = 0f;

	[SerializeField] float waitTime = 3f;
	[SerializeField] float velocityThreshold = 1f;

	void Update()
	{
		if ((transform.up.y > 0f) || (GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold))
		{
			lastOkTime = Time.time;
		}

		if (Time.time > lastOkTime + waitTime)
		{
			RightCar();
		}
	}

	void RightCar()
	{
		transform.position += Vector3.up;
		transform.rotation = Quaternion.LookRotation(new Vector3(transform.forward.x, 0f, transform.forward.z));
	}
}

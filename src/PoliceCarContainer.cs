/*
 * Collects direct children that carry a PoliceCar component once in Awake, and reactivates every
 * direct child each time it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarContainer : MonoBehaviour {

	internal List<Transform> policeCars = new List<Transform>();	
	
	void Awake () {
		foreach(Transform childT in transform)
		{
			if(childT.GetComponent<PoliceCar>() != null)
				policeCars.Add(childT);
		}
	}

	void OnEnable() {
		foreach (Transform childT in transform)
		{
			childT.gameObject.SetActive(true);
		}
	}
}

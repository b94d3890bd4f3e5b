using UnityEngine;

/// <summary>
/// Empty component, kept on traffic cars as a marker.
/// </summary>
public class TrafficCarCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}

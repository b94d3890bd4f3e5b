using UnityEngine;

/// <summary>
/// One alpha for every renderer below this object.
/// </summary>
public class AlphaCollector : MonoBehaviour {
	float _alpha = 1f;
	public float alpha {
		get { return _alpha; }
		set {
			_alpha = value;
			foreach (Renderer renderer in GetComponentsInChildren<Renderer>()) {
				Color color = renderer.material.color;
				color.a = value;
				renderer.material.color = color;
			}
		}
	}
}

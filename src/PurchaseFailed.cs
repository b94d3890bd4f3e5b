using UnityEngine;

public class PurchaseFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void clickCancel() {
		// The popup object is removed immediately rather than at the end of the frame.
		DestroyImmediate(gameObject);
	}
}

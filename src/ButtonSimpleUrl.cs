/*
 * Opens the configured url through UtilParking.OpenURL when OnClick runs while the component is
 * enabled.
 */
using UnityEngine;

public class ButtonSimpleUrl : MonoBehaviour {

	public string url = string.Empty;
	
	void Start () {
	
	}

	void OnClick() {
        if (!enabled)
           return;

	    UtilParking.OpenURL(url);
	}
}

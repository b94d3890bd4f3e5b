/*
 * An empty component: it declares no fields and no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanButtonCamera : MonoBehaviour {
	
}

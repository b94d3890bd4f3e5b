/*
 * Declares a component body with nothing in it.
 */
using UnityEngine;

public class StateButton : MonoBehaviour {
}

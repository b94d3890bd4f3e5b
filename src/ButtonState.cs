/*
 * Declares a button state MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

public class ButtonState : MonoBehaviour {


}

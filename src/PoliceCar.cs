/*
 * Declares a police car MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour {
}

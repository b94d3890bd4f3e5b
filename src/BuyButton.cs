/*
 * Declares a buy button MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {

}

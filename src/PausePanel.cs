/*
 * Declares an empty panel component with nothing inside it.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

}

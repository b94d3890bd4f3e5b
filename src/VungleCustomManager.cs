using UnityEngine;

// Empty: only InMobiCustomManager's singleton type argument.
public class VungleCustomManager : MonoBehaviour {
}

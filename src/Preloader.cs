/*
 * Plays the logo's intro tween, then navigates to GameScene in its callback.
 */
using UnityEngine;

public class Preloader : MonoBehaviour {
	public GameObject logo;

	void Start () {
		Utils.playTween(logo, true, null, (a) => {
			CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene");
		});
	}
}

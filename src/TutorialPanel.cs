/*
 * At start, three cobrand values hide the first more-games object and show the optional second
 * one; any other cobrand hides the second object and leaves the first as it is.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {
	public GameObject moreGamesObject;
	public GameObject moreGamesObject2;

	void Start() {
		if (CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.fog ||
		    CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.myPlayYard ||
		    CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.y8) {
			moreGamesObject.SetActive(false);
			// moreGamesObject2 is optional, so each use of it is null-checked first.
			if (moreGamesObject2 != null) {
				moreGamesObject2.SetActive(true);
			}
		}
		else if (moreGamesObject2 != null) {
			moreGamesObject2.SetActive(false);
		}
	}

	public void clickExit() {
		gameObject.SetActive(false);
	}
}

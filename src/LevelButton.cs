/*
 * Draws one level tile of the current pack: a two-digit number, locked or free decoration, a row
 * of star toggles and an unlock button. setButton redraws the tile and rewires its click so it
 * reports the tile's index, while updateButton only redraws. Each frame, Update decides whether
 * the unlock offer shows, using the ad manager's video state and which levels of the pack are
 * open.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelButton : MonoBehaviour {
	public Text title;
	public GameObject[] locked;
	public GameObject[] free;
	public UIDynamicTable stars;
	public GameObject unlockButton;

	/// <summary>
	/// Set by updateButton so that Update can check this level and the one before it.
	/// </summary>
	internal int localIndex;

	public void setButton(int index, bool isFree, int starsNumber, Action<int> clickAction) {
		updateButton(index, isFree, starsNumber);
		// Clearing old listeners first stops a reused tile from also firing the click of an
		// earlier setup.
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => {
			clickAction(index);
		});
	}

	public void updateButton(int index, bool isFree, int starsNumber) {
		localIndex = index;
		// Index 0 shows as "01" and index 11 as "12".
		title.text = (index + 1).ToString("00");
		Utils.SetActive(locked, !isFree);
		// The title shows only on a free tile; a locked tile hides it.
		if (!isFree) {
			title.gameObject.SetActive(false);
		}
		Utils.SetActive(free, isFree);
		if (isFree) {
			title.gameObject.SetActive(true);
		}
		// Toggles below starsNumber are on; with 2 stars and 3 elements, elements 0 and 1 turn on
		// and element 2 turns off.
		for (int i = 0; i < stars.elementsList.Count; i++) {
			stars.elementsList[i].GetComponent<CustomToggleElements>().value = (i < starsNumber);
		}
	}

	void Update() {
		if (PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video")) {
			// For a later level, the unlock offer shows only while the previous level is open and
			// this one is still locked.
			if (localIndex > 0) {
				unlockButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video") && 
				                       DataManager.Instance.isLevelActive(DataManager.Instance.currentPack, localIndex - 1) && 
				                       !DataManager.Instance.isLevelActive(DataManager.Instance.currentPack, localIndex));
			}
			else if (localIndex == 0 && DataManager.Instance.currentPack > 0) {
				// The first level of a later pack shows the offer whenever a video is ready,
				// whatever that level's own state.
				unlockButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video"));
			}
		}
		else {
			unlockButton.SetActive(false);
		}
	}
}

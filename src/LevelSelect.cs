/*
 * Runs a two-step chooser, first packs and then levels, and keeps the choice in DataManager.
 * Enabling it shows the packs panel and gives every pack a PackButton. Choosing an open pack
 * tweens the packs out and, in the tween's callback, fills the levels table with each level's open
 * state and stars. Choosing an open level sets the current level and opens the garage screen.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public GameObject packsObject;
	public GameObject levelsObject;
	public UIDynamicTable packsTable;
	public UIDynamicTable levelsTable;

	/// <summary>
	/// Reads and writes go straight to DataManager, so the chosen pack outlives this panel.
	/// </summary>
	private int currentPack {
		get { return DataManager.Instance.currentPack; }
		set { DataManager.Instance.currentPack = value; }
	}

	void Start() {
	}

	void OnEnable() {
		Utils.playTween(packsObject, true);
		levelsObject.SetActive(false);

		packsTable.number = DataManager.maxPacks;
		packsTable.refresh();
		for (int i = 0; i < packsTable.elementsList.Count; i++) {
			packsTable.elementsList[i].GetComponent<PackButton>().setButton(i, DataManager.Instance.isPackActive(i), clickPack);
		}
	}

	public void clickPack(int index) {
		// A click on a locked pack does nothing.
		if (DataManager.Instance.isPackActive(index)) {
			currentPack = index;
			Utils.playTween(packsObject, false, null, 
				(a) => {
					packsObject.SetActive(false);
					Utils.playTween(levelsObject, true);
					levelsTable.number = DataManager.levelsPerPack;
					levelsTable.refresh();
					for (int i = 0; i < levelsTable.elementsList.Count; i++) {
						// Stars are read from the persistent table at getLevelNormal(i), not at i
						// itself.
						levelsTable.elementsList[i].GetComponent<LevelButton>().setButton(i, DataManager.Instance.isLevelActive(index, i), 
							DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(i)], clickLevel);
					}
				});
		}
	}

	public void clickLevel(int index) {
		if (DataManager.Instance.isLevelActive(currentPack, index)) {
			DataManager.Instance.currentLevel = index;
			CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage, null, null);
		} else if (PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video") &&
			levelsTable.elementsList[index].GetComponent<LevelButton>().unlockButton.activeSelf) {
			backToPanels();
			PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(() => {
				DataManager.Instance.unlockLevel(currentPack, index);
				levelsTable.elementsList[index].GetComponent<LevelButton>().updateButton(index, DataManager.Instance.isLevelActive(currentPack, index), 
					DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(index)]);
			}, "video");
		}
	}

	public void backToPanels() {
		Utils.playTween(levelsObject, false, null, 
			(a) => {
				levelsObject.SetActive(false);
				Utils.playTween(packsObject, true);				
			});
	}
}

/*
 * Maps DataManager's current level index to a LevelClass and shows just one level and one map at a
 * time.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer> {

	public GameObject[] mapObjects;
	public LevelClass[] levelArray;

	public LevelClass currentLevel {
		get {
			return levelArray[DataManager.Instance.currentLevelNormal];
		}
	}

	public void setActiveLevel(int levelIndex) {
		for (int i = 0; i < levelArray.Length; i++) {
			levelArray[i].gameObject.SetActive(i == levelIndex);
		}
	}

	public void setActiveMap(GameObject mapObject) {
		for (int i = 0; i < mapObjects.Length; i++) {
			mapObjects[i].SetActive(false);
		}
		mapObject.SetActive(true);
	}

	/// <summary>
	/// Editor context-menu shuffle that keeps element 0 in place and swaps each later slot with a
	/// random slot at or after it, a Fisher–Yates pass over indices 1 and up.
	/// </summary>
	[ContextMenu("Shuffle Levels")]
	public void shuffleLevels() {
		for (int i = 1; i < levelArray.Length; i++) {
			var lev = levelArray[i];
			var randomIndex = Random.Range(i, levelArray.Length);
			levelArray[i] = levelArray[randomIndex];
			levelArray[randomIndex] = lev;
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the first number elements, cloning the first one beside it when there are too few.
/// </summary>
public class UIDynamicTable : MonoBehaviour {
	public int number;
	public List<GameObject> elementsList = new List<GameObject>();

	public void refresh() {
		while (elementsList.Count < number) {
			elementsList.Add(Instantiate(elementsList[0], elementsList[0].transform.parent));
		}
		for (int i = 0; i < elementsList.Count; i++) {
			elementsList[i].SetActive(i < number);
		}
	}
}

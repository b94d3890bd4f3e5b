/*
 * Setting index shows that entry of sprites on this object's Image; reading returns the last index
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageArray : MonoBehaviour {
	public Sprite[] sprites;

	int _index;
	public int index {
		get { return _index; }
		set {
			_index = value;
			GetComponent<Image>().sprite = sprites[value];
		}
	}
}

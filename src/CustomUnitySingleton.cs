/*
 * Gives each subclass a static Instance: the component whose Awake ran last, or else a fresh
 * search of the scene.
 */
using UnityEngine;

public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour {
	protected static T _instance;

	public static T Instance {
		get {
			if (_instance != null) {
				return _instance;
			}
			// This result is not stored, so every read repeats the search until some Awake runs.
			return FindObjectOfType<T>();
		}
	}

	public static bool hasInstance {
		get { return _instance != null; }
	}

	void Awake() {
		_instance = this as T;
		CustomAwake();
	}

	protected virtual void CustomAwake() {
	}
}

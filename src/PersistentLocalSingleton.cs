/*
 * Instance caches the first scene search that finds a T, and Start hands over to a subclass's
 * CustomStart.
 */
using UnityEngine;

public class PersistentLocalSingleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}

	protected virtual void Start() {
		CustomStart();
	}

	protected virtual void CustomStart() {
	}
}

using UnityEngine;

/// <summary>
/// Kept across scenes; created on first use when no scene holds one.
/// </summary>
public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour {
	protected static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T>();
			}
			if (_instance == null) {
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}

	void Awake() {
		if (_instance != null && _instance != this) {
			Destroy(gameObject);
			return;
		}
		_instance = this as T;
		DontDestroyOnLoad(gameObject);
		CustomAwake();
	}

	protected virtual void CustomAwake() {
	}
}

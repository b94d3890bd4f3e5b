/*
 * Both switches store their value in BaseDataManager's saved object and apply it at once: music by
 * activating the music object, sound through the global listener volume.
 */
using UnityEngine;

/// <summary>
/// Music and sound switches, kept in the saved data.
/// </summary>
public class SoundManager : CustomUnitySingletonPersistent<SoundManager> {
	public GameObject music;

	void Start() {
		// Assigning the saved values back to the properties applies them to the music object and
		// the listener when the scene starts.
		musicEnabled = musicEnabled;
		soundEnabled = soundEnabled;
	}

	public bool musicEnabled {
		get { return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicEnabled; }
		set {
			CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicEnabled = value;
			if (music != null) {
				music.SetActive(value);
			}
		}
	}

	public bool soundEnabled {
		get { return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundEnabled; }
		set {
			CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundEnabled = value;
			AudioListener.volume = value ? 1f : 0f;
		}
	}
}

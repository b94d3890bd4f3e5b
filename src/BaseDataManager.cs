/*
 * Keeps the player's data in one JSON file under the persistent data path: CustomAwake loads it or
 * starts fresh data when no file exists, and save writes it back on pause or quit, creating the
 * folder first.
 */
using System.IO;
using UnityEngine;
using Newtonsoft.Json;

public class BaseDataManager : CustomUnitySingletonPersistent<BaseDataManager> {
	const string fileName = "PlayerData.json";

	public PersistentObjectBaseData persistentObject;

	string filePath {
		get { return Path.Combine(Application.persistentDataPath, fileName); }
	}

	protected override void CustomAwake() {
		if (File.Exists(filePath)) {
			persistentObject = JsonConvert.DeserializeObject<PersistentObjectData>(File.ReadAllText(filePath));
			persistentObject.isFirstSession = false;
		}
		else {
			persistentObject = new PersistentObjectData();
		}
	}

	void OnApplicationPause(bool paused) {
		if (paused) {
			save();
		}
	}

	void OnApplicationQuit() {
		save();
	}

	void save() {
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(filePath, JsonConvert.SerializeObject(persistentObject));
	}
}

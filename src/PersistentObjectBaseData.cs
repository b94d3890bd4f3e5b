using System;
using System.Collections.Generic;

[Serializable]
public class PersistentObjectBaseData {
	public int diamonds = 0;
	public bool analyticsUserType;
	/// <summary>
	/// Web copies of the data sheets, by sheet index.
	/// </summary>
	public List<string> localDataStrings = new List<string>();
	public string currentLanguage = "en";
	public bool isFirstSession = true;
	public bool musicEnabled = true;
	public bool soundEnabled = true;
}

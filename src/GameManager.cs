/*
 * Reports whether the app runs on a mobile platform, as Unity's Application says.
 */
using UnityEngine;

public static class GameManager {
	public static bool isMobilePlatform {
		get { return Application.isMobilePlatform; }
	}
}

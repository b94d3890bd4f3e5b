using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager> {
	/// <summary>
	/// Sends the current pack and level, and the stars when stars is not negative.
	/// </summary>
	public void levelEvent(string name, int stars) {
		Dictionary<string, object> data = new Dictionary<string, object> {
			{"Pack", DataManager.Instance.currentPack},
			{"Level", DataManager.Instance.currentLevel}
		};
		if (stars >= 0) {
			data["Stars"] = stars;
		}
		SendEventHit(name, data);
	}

	public void SendEventHit(string name, Dictionary<string, object> data) {
		Analytics.CustomEvent(name, data);
	}
}

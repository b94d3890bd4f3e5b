// Stand-in for the Unity Ads service (UnityEngine.Advertisements): every request is filled, and the
// answer comes on a later frame, never inside the call.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized, showing;

		public static void Initialize(string gameId, bool testMode) {
			EngineHost.runLater(() => initialized = true);
		}

		public static bool IsReady(string placementId) { return initialized && !showing; }

		/// <summary>The video plays to its end and the callback hears Finished on the next frame.</summary>
		public static void Show(string placementId, ShowOptions options) {
			showing = true;
			Console.WriteLine("[video ad plays] " + placementId);
			EngineHost.runLater(() => {
				showing = false;
				if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
			});
		}

		internal static void reset() { initialized = showing = false; }
	}
}

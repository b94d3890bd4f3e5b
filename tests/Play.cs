using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the example's scenes and plays it as a player would.</summary>
static class Play {
	static string saveDirectory;

	/// <summary>A new player, or the same one again with keepSave, of the build for the cobrand; runs the preloader into the title.</summary>
	public static void start(bool keepSave = false, float seconds = 2f, WebManager.Cobrands cobrand = WebManager.Cobrands.simple) {
		EngineHost.Reset();
		if (!keepSave) saveDirectory = Path.Combine(Path.GetTempPath(), "parking-tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = saveDirectory;
		Scenes.Register(cobrand);
		EngineHost.LoadScene(Scenes.Preloader);
		EngineHost.Run(seconds);
	}

	/// <summary>The application quits, so the game saves, and starts again.</summary>
	public static void restart() {
		EngineHost.Broadcast("OnApplicationQuit");
		start(true);
	}

	public static void run(params string[] commands) {
		foreach (var command in commands) Assert.Null(Player.run(command));
	}

	public static string screen { get { return Player.describe(); } }

	public static PersistentObjectData data { get { return DataManager.Instance.persistentObject; } }

	public static GameHud hud { get { return GameHud.Instance; } }

	/// <summary>What the game prints while the action runs: what opens, and its log.</summary>
	public static string capture(Action action) {
		var output = new StringWriter();
		TextWriter stdout = Console.Out, stderr = Console.Error;
		Console.SetOut(output);
		Console.SetError(output);
		try { action(); }
		finally {
			Console.SetOut(stdout);
			Console.SetError(stderr);
		}
		return output.ToString();
	}

	/// <summary>From the title through level select and the garage into an open level.</summary>
	public static void toLevel(int pack = 0, int level = 0) {
		run("click Play", "click Pack 0" + (pack + 1), "click 0" + (level + 1), "click Play");
	}

	/// <summary>Puts the trailer on the current level's spot, moved aside by offset.</summary>
	public static void place(int spot, float offset = 0f, float turn = 0f) {
		var t = hud.currentLevel.parkingSpotArray[spot].transform;
		run(string.Format(CultureInfo.InvariantCulture, "place Trailer {0} {1} {2}", t.position.x + offset, t.position.z, t.eulerAngles.y + turn));
	}

	/// <summary>Starts the clock, passes the checkpoint and holds the trailer in the parking place.</summary>
	public static void win() {
		run("hold Gas", "release Gas");
		place(0);
		place(1);
		run("wait 6");
	}
}

// The start: does the engine's part of running the game. It loads the preloader, then reads a
// player's commands from standard input, one a line, runs the frames after each and prints what
// the player would see. An optional argument names the build's cobrand (e.g. y8).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Register(args.Length > 0 ? Enum.Parse<WebManager.Cobrands>(args[0]) : WebManager.Cobrands.simple);
		EngineHost.LoadScene(Scenes.Preloader);
		EngineHost.Run(2f);
		Console.WriteLine(Player.describe());
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			var error = Player.run(line);
			Console.WriteLine(error ?? Player.describe());
		}
		// The application quits, so the game saves its data.
		EngineHost.Broadcast("OnApplicationQuit");
	}
}

/// <summary>What a player does and sees, in the words of the example's commands.</summary>
public static class Player {
	static float number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command and the second of frames after it; returns an error, or null.</summary>
	public static string run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var rest = string.Join(" ", words.Skip(1));
		GameObject target;
		switch (words[0]) {
			case "click":
				if ((target = find(rest)) != null) EngineHost.Click(target);
				else if (EngineHost.guiButtons.Contains(rest)) EngineHost.guiClick = rest;
				else return "Nothing to click called " + rest;
				break;
			case "hold":
			case "release":
				if ((target = find(rest)) == null) return "Nothing to press called " + rest;
				if (words[0] == "hold") EngineHost.PointerDown(target); else EngineHost.PointerUp(target);
				break;
			case "key":
				if (words[1] == "space") {
					if (number(words[2]) != 0) EngineHost.keys.Add(KeyCode.Space); else EngineHost.keys.Remove(KeyCode.Space);
				}
				else EngineHost.axes[words[1]] = number(words[2]);
				break;
			case "orientation":
				EngineHost.deviceOrientation = Enum.Parse<DeviceOrientation>(words[1]);
				break;
			case "load":
				// As the editor opens a scene: its scripts start, and its frames run with the next command.
				EngineHost.LoadScene(words[1]);
				EngineHost.StartScripts();
				return null;
			case "tilt":
				EngineHost.acceleration = new Vector3(number(words[1]), 0, 0);
				break;
			case "slider":
				var slider = visible().Select(o => o.GetComponent<Slider>()).FirstOrDefault(s => s != null && s.name == string.Join(" ", words.Skip(1).Take(words.Length - 2)));
				if (slider == null) return "No slider called " + rest;
				slider.value = number(words[words.Length - 1]);
				break;
			case "wait":
				EngineHost.Run(number(words[1]));
				return null;
			case "place":
				if ((target = GameObject.Find(words[1])) == null) return "Nothing to place called " + words[1];
				target.transform.position = new Vector3(number(words[2]), target.transform.position.y, number(words[3]));
				target.transform.eulerAngles = new Vector3(0, number(words[4]), words.Length > 5 ? number(words[5]) : 0);
				break;
			case "crash":
				var truck = GameHud.Instance.playerCar;
				truck.SendMessage("OnCollisionEnter", new Collision {
					relativeVelocity = new Vector3(number(words[1]), 0, 0),
					contacts = new[] { new ContactPoint {
						thisCollider = truck.GetComponentsInChildren<Collider>()[0],
						otherCollider = EngineHost.allObjects.First(o => o.name == "Wall").GetComponent<Collider>()
					} }
				});
				break;
			default:
				return "Unknown command: " + words[0];
		}
		EngineHost.Run(1f);
		return null;
	}

	/// <summary>Objects a player sees: active, with no parent shrunk to nothing by a hide tween.</summary>
	public static IEnumerable<GameObject> visible() {
		return EngineHost.allObjects.Where(o => o.activeInHierarchy && shown(o.transform));
	}
	static bool shown(Transform t) { return t == null || t.localScale.x > 0.01f && shown(t.parent); }

	static bool clickable(GameObject o) {
		return o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null || o.GetComponent<IPointerDownHandler>() != null ||
			o.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) != null);
	}

	static string label(GameObject o) {
		var texts = o.GetComponentsInChildren<Text>().Where(t => shown(t.transform) && t.text.Length > 0).Select(t => t.text).ToArray();
		return texts.Length > 0 ? string.Join(" ", texts) : o.name;
	}

	/// <summary>A visible button, toggle or touch control by its name or the first text on it.</summary>
	public static GameObject find(string name) {
		return visible().Where(clickable).FirstOrDefault(o => o.name == name || label(o) == name || label(o).StartsWith(name + " "));
	}

	/// <summary>
	/// The open screen and panels with their texts and buttons; in a level the trailer, the current
	/// spot and the truck's inputs; in the test scene its cars.
	/// </summary>
	public static string describe() {
		var lines = new List<string>();
		if (CustomUnitySingleton<UserInterface>.Instance != null) {
			var screen = CustomUnitySingleton<UserInterface>.Instance.screens.FirstOrDefault(s => s.activeSelf);
			lines.Add("Screen: " + (screen == null ? "-" : screen.name));
		}
		var open = Scenes.panels.Concat(EngineHost.allObjects.Where(o => o.GetComponent<PurchaseFailed>() != null)).Distinct().Where(p => p.activeInHierarchy && shown(p.transform));
		foreach (var panel in open) lines.Add("  " + panel.name + ": " + string.Join(" ", content(panel)));
		if (EngineHost.guiButtons.Count > 0) lines.Add("  GUI: " + string.Join(" ", EngineHost.guiButtons.Select(b => "[" + b + "]")));
		if (GameHud.Instance != null && GameHud.Instance.gameObject.activeInHierarchy) {
			var trailer = GameHud.Instance.trailerCar.transform;
			var spot = CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot;
			lines.Add(string.Format(CultureInfo.InvariantCulture, "  Hearts {7}; trailer at {0:F1} {1:F1} facing {2:F0}; {3} at {4:F1} {5:F1} facing {6:F0}",
				trailer.position.x, trailer.position.z, trailer.eulerAngles.y, spot.name, spot.transform.position.x, spot.transform.position.z, spot.transform.eulerAngles.y, GameHud.Instance.health));
			var truck = GameHud.Instance.playerCar.GetComponent<EVP.VehicleController>();
			var controls = CustomUnitySingleton<GameController>.Instance.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
			lines.Add(string.Format(CultureInfo.InvariantCulture, "  Truck: steer {0:F2} throttle {1:F2} brake {2:F2} handbrake {3:F2}; {4}; {5}",
				truck.steerInput, truck.throttleInput, truck.brakeInput, truck.handbrakeInput, string.Join(", ", controls), truck.transform.up.y > 0 ? "upright" : "tipped"));
		}
		var showroom = UnityEngine.Object.FindObjectOfType<NextCar>();
		if (showroom != null) lines.Add("  Showroom: " + string.Join(" ", showroom.cars.Where(c => c.activeSelf).Select(c => c.name)));
		var painted = UnityEngine.Object.FindObjectOfType<CarSkinMaterial>();
		if (painted != null) lines.Add("  Painted car: " + string.Join(", ", painted.objects.Select(o => o.gameObject.GetComponent<Renderer>().sharedMaterial.name)) +
			"; spot light " + (painted.spotLight.activeSelf ? "on " : "off ") + string.Join(" ", content(painted.gameObject)));
		var upgrade = UnityEngine.Object.FindObjectOfType<UpgradeLevel>();
		if (upgrade != null) lines.Add("  Upgrade car: " + upgrade.carMesh[0].sharedMaterial.name);
		return string.Join(Environment.NewLine, lines);
	}

	static IEnumerable<string> content(GameObject panel) {
		foreach (Transform child in panel.transform) {
			var o = child.gameObject;
			if (!o.activeSelf || !shown(child) || Scenes.panels.Contains(o)) continue;
			var toggle = o.GetComponent<Toggle>();
			var slider = o.GetComponent<Slider>();
			var text = o.GetComponent<Text>();
			if (toggle != null) yield return "[" + o.name + ": " + (toggle.isOn ? "on" : "off") + "]";
			else if (slider != null) yield return o.name + "=" + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
			else if (clickable(o)) yield return "[" + label(o) + "]";
			else {
				if (text != null && text.text.Length > 0) yield return text.text;
				foreach (var inner in content(o)) yield return inner;
			}
		}
	}
}

// The engine's part of starting the game: the preloader, GameScene and TestScene, built as their
// scene files would hold them (art is blank placeholders) and registered with the engine stand-in.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds the scene names and their builders; each builder creates GameObjects roughly as a scene
/// file would list them, then fills the fields the game's scripts read, and records its panels in
/// one list shared with Program's describe and content.
/// </summary>
public static class Scenes {
	public const string Preloader = "Preloader";
	public const string Game = "GameScene";
	public const string Test = "TestScene";

	/// <summary>The panels of the loaded scenes whose texts and buttons a player can see.</summary>
	public static readonly List<GameObject> panels = new List<GameObject>();

	/// <summary>The build's partner, set on the preloader's WebManager.</summary>
	static WebManager.Cobrands cobrand;

	/// <summary>
	/// Only stores the builders under their names; nothing is built until a scene is loaded by
	/// name, so the cobrand kept here is read later, when the preloader is built.
	/// </summary>
	public static void Register(WebManager.Cobrands buildCobrand = WebManager.Cobrands.simple) {
		// Set before any scene exists, so a script that checks the platform while its scene is
		// being built sees Android.
		Application.platform = RuntimePlatform.Android;
		cobrand = buildCobrand;
		EngineHost.RegisterScene(Preloader, buildPreloader);
		EngineHost.RegisterScene(Game, buildGame);
		EngineHost.RegisterScene(Test, buildTest);
	}

	/// <summary>
	/// Parent is set before the active flag, so an object made under an inactive parent keeps
	/// activeSelf true yet is inactive in the hierarchy; a null parent leaves it at the scene root.
	/// </summary>
	static GameObject make(string name, Transform parent = null, bool active = true) {
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}

	static T make<T>(string name, Transform parent = null, bool active = true) where T : Component {
		return make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Texts default to empty, and describe skips empty texts, so such a label shows nothing until
	/// a script writes to it.
	/// </summary>
	static Text label(string name, Transform parent, string text = "") {
		var label = make<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// The child Text holds the button's own name, which lets Player.find match it either by object
	/// name or by that label; without onClick the button gets no listener from this code.
	/// </summary>
	static GameObject button(string name, Transform parent, UnityAction onClick = null, bool active = true) {
		var button = make<Button>(name, parent, active);
		label("Label", button.transform, name);
		if (onClick != null) button.onClick.AddListener(onClick);
		return button.gameObject;
	}

	/// <summary>
	/// Registering in panels makes describe list the panel on its own line and makes content skip
	/// it when it turns up as a child of another panel.
	/// </summary>
	static GameObject panel(string name, Transform parent, bool active = false) {
		var panel = make(name, parent, active);
		panels.Add(panel);
		return panel;
	}

	/// <summary>
	/// Always built inactive, unlike the untyped overload, whose active flag can be chosen.
	/// </summary>
	static T panel<T>(string name, Transform parent) where T : Component {
		var panel = make<T>(name, parent, false);
		panels.Add(panel.gameObject);
		return panel;
	}

	/// <summary>
	/// Calls make with each index from 0 to count - 1; a count of 0 gives an empty array.
	/// </summary>
	static GameObject[] many(int count, System.Func<int, GameObject> make) {
		return Enumerable.Range(0, count).Select(make).ToArray();
	}

	/// <summary>
	/// Every placeholder starts with its own material named "blank", and that name is what describe
	/// prints for a car until a script swaps the material.
	/// </summary>
	static Renderer blank(string name, Transform parent) {
		var renderer = make<Renderer>(name, parent);
		renderer.sharedMaterial = new Material { name = "blank" };
		return renderer;
	}

	/// <summary>
	/// Entries equal to null are removed first; under Unity's == a destroyed GameObject counts as
	/// null, so panels of a scene no longer loaded drop out of describe.
	/// </summary>
	static void buildPreloader() {
		panels.RemoveAll(p => p == null);
		make<DataManager>("DataManager");
		make<LocalDataManager>("LocalDataManager");
		var web = make<WebManager>("WebManager");
		web.moreGamesUrl = "https://games.example.com/more";
		// Copies the value stored by Register onto the new WebManager.
		web.cobrand = cobrand;
		var sound = make<SoundManager>("SoundManager");
		sound.music = make("Music", sound.transform);
		make<AnalyticsManager>("AnalyticsManager");
		make<TransitionManager>("TransitionManager");
		make<ZenmerexGamesManager>("ZenmerexGamesManager");
		make<AchievementManager>("AchievementManager");
		make<RevMobCustomManager>("RevMobCustomManager");
		var preloader = make<Preloader>("Preloader");
		// The logo is a registered panel, so describe lists it whenever it is active.
		preloader.logo = panel("Logo", preloader.transform);
	}

	/// <summary>
	/// Builds the whole game scene in one pass; screens and the world start inactive, and the title
	/// screen is switched on only after every field has been assigned.
	/// </summary>
	static void buildGame() {
		panels.RemoveAll(p => p == null);
		var camera = make("Main Camera");
		// This listener is handed to the UI near the end of the build as its audioListener.
		var listener = camera.AddComponent<AudioListener>();
		var ui = make<UserInterface>("UI");
		var store = make<StoreManager>("StoreManager");
		var world = make("GameWorld", null, false);
		var hud = make<GameHud>("Game", ui.transform, false);

		// The title screen: its menu, level select, settings and help.
		var title = make<Titlescreen>("Titlescreen", ui.transform, false);
		var menu = panel("Menu", title.transform);
		title.menuPanel = menu;
		var levelSelect = panel<LevelSelect>("LevelSelect", title.transform);
		var settings = panel<Settings>("Settings", title.transform);
		var help = panel<TutorialPanel>("Help", title.transform);
		// Read while this scene is being built, so the preloader's WebManager must already exist;
		// the button actions below call methods on this reference.
		var web = CustomUnitySingletonPersistent<WebManager>.Instance;
		help.moreGamesObject = button("More Games", help.transform, () => web.moreGamesClick("tutorial"));
		help.moreGamesObject2 = button("Partner Games", help.transform, web.cobrandClick);
		button("Exit", help.transform, help.clickExit);
		var storePanel = panel<StorePanel>("Store", ui.transform);

		// Menu buttons open the level select, store and settings through ui.goToPanel, while Help
		// is shown by activating its panel directly.
		button("Play", menu.transform, () => ui.goToPanel(levelSelect.gameObject));
		button("Store", menu.transform, () => ui.goToPanel(storePanel.gameObject));
		button("Settings", menu.transform, () => ui.goToPanel(settings.gameObject));
		button("Help", menu.transform, () => help.gameObject.SetActive(true));
		button("More Games", menu.transform, () => web.moreGamesClick("menu"));

		// The packs view starts visible and the levels view hidden; each table's element list gets
		// a single pack or level button.
		levelSelect.packsObject = make("Packs", levelSelect.transform);
		levelSelect.levelsObject = make("Levels", levelSelect.transform, false);
		var pack = make<PackButton>("PackButton", levelSelect.packsObject.transform);
		pack.gameObject.AddComponent<Button>();
		pack.title = label("Title", pack.transform);
		pack.locked = new[] { label("Locked", pack.transform, "locked").gameObject };
		pack.free = new GameObject[0];
		levelSelect.packsTable = make<UIDynamicTable>("PacksTable", levelSelect.transform);
		levelSelect.packsTable.elementsList = new List<GameObject> { pack.gameObject };
		var level = make<LevelButton>("LevelButton", levelSelect.levelsObject.transform);
		level.gameObject.AddComponent<Button>();
		level.title = label("Title", level.transform);
		level.locked = new[] { label("Locked", level.transform, "locked").gameObject };
		level.free = new GameObject[0];
		level.stars = make<UIDynamicTable>("Stars", level.transform);
		// Three stars, each an On "*" and an Off "-" label; CustomToggleElements.value shows one
		// of the two and hides the other.
		level.stars.elementsList = many(3, i => {
			var star = make<CustomToggleElements>("Star", level.stars.transform);
			star.onElements = new[] { label("On", star.transform, "*").gameObject };
			star.offElements = new[] { label("Off", star.transform, "-").gameObject };
			return star.gameObject;
		}).ToList();
		// A plain label, not a Button, kept inactive.
		level.unlockButton = label("Unlock", level.transform, "unlock with video").gameObject;
		level.unlockButton.SetActive(false);
		levelSelect.levelsTable = make<UIDynamicTable>("LevelsTable", levelSelect.transform);
		levelSelect.levelsTable.elementsList = new List<GameObject> { level.gameObject };
		// In the levels view "Packs" returns to the pack list; in the packs view "Back" calls
		// ui.back.
		button("Packs", levelSelect.levelsObject.transform, levelSelect.backToPanels);
		button("Back", levelSelect.packsObject.transform, ui.back);

		// Each toggle carries a label with its own name, so "click Music" finds it.
		var toggle = (System.Func<string, Transform, Toggle>)((name, parent) => {
			var t = make<Toggle>(name, parent);
			label("Label", t.transform, name);
			return t;
		});
		settings.musicToggle = toggle("Music", settings.transform);
		settings.soundToggle = toggle("Sound", settings.transform);
		settings.controlToggles = new[] { toggle("Buttons", settings.transform), toggle("Tilt", settings.transform) };
		settings.positionToggles = new[] { toggle("Left", settings.transform), toggle("Right", settings.transform) };
		// Each pair shares its own ToggleGroup, so Buttons and Tilt exclude each other, as do Left
		// and Right.
		foreach (var pair in new[] { settings.controlToggles, settings.positionToggles }) {
			var group = make<ToggleGroup>("Group", settings.transform);
			foreach (var t in pair) t.group = group;
		}
		// The slider command matches this name: "slider Sensitivity 0.5" takes every word between
		// the first and the last as the name and sets the value to 0.5.
		settings.sensitivityControl = make<Slider>("Sensitivity", settings.transform);
		settings.languageButton = make<SimpleContainerButton>("Language", settings.transform);
		settings.languageButton.icon = make<Image>("Flag", settings.languageButton.transform);
		settings.languageButton.title = label("Name", settings.languageButton.transform);
		button("Reset Progress", settings.transform, settings.resetProgress);
		button("Close", settings.transform, ui.back);

		// The store: a free-video slot and the diamond packs, cloned from one item.
		var item = make<ItemButtonStore>("StoreItem", storePanel.transform);
		item.gameObject.AddComponent<Button>();
		item.currencyLabel = label("Amount", item.transform);
		item.localPriceLabel = label("Price", item.transform);
		item.icon = make<ImageArray>("Icon", item.transform);
		item.icon.gameObject.AddComponent<Image>();
		// Four sprites named "icon 0" to "icon 3" for the ImageArray to pick from.
		item.icon.sprites = Enumerable.Range(0, 4).Select(i => new Sprite { name = "icon " + i }).ToArray();
		item.bottomText = label("Bottom", item.transform, "Best value").gameObject;
		item.videoText = label("VideoText", item.transform, "Watch a video").gameObject;
		storePanel.buttonsDiamondsTable = make<UIDynamicTable>("Items", storePanel.transform);
		storePanel.buttonsDiamondsTable.elementsList = new List<GameObject> { item.gameObject };
		storePanel.removeAdsLabel = label("RemoveAds", storePanel.transform, "Any purchase removes ads").gameObject;
		button("Restore", storePanel.transform, storePanel.resetTransactions);
		button("Close", storePanel.transform, ui.back);
		// Not added to panels; describe still shows it while it is active, because it also looks
		// for any object carrying PurchaseFailed.
		var popup = make<PurchaseFailed>("PurchaseFailed", ui.transform, false);
		label("Message", popup.transform, "Purchase failed");
		button("Cancel", popup.transform, popup.clickCancel);
		store.purchaseFailedPrefab = popup.gameObject;

		// Built active and registered by hand, so the diamond count appears for as long as the UI
		// is active.
		var currency = make<CurrencyPanel>("Currency", ui.transform);
		panels.Add(currency.gameObject);
		currency.coinsLabel = label("Diamonds", currency.transform);
		button("+", currency.transform, () => ui.goToPanel(storePanel.gameObject));

		// The garage and its showroom truck.
		var garageRoom = make("GarageRoom", null, false);
		// One array, shared by the showroom skin and the truck's skin below.
		var paints = paintwork();
		var showroom = make<CarSkin>("ShowroomTruck", garageRoom.transform);
		showroom.colorMaterial = paints;
		showroom.carMesh = new[] { blank("Body", showroom.transform) };
		var garage = make<Garage>("Garage", ui.transform, false);
		var garageMenu = panel("GarageMenu", garage.transform, true);
		garage.menuPanel = garageMenu;
		garage.garageObject = garageRoom;
		garage.carSkin = showroom;
		garage.leftButton = button("<", garageMenu.transform);
		garage.rightButton = button(">", garageMenu.transform);
		garage.buyButton = button("Buy", garageMenu.transform);
		// Relies on button() creating the Label text as the button's first child.
		garage.buyLabel = garage.buyButton.transform.GetChild(0).GetComponent<Text>();
		garage.playButton = button("Play", garageMenu.transform);
		garage.speedFill = make<Image>("Speed", garageMenu.transform);
		garage.nosFill = make<Image>("Nitro", garageMenu.transform);
		garage.handlingFill = make<Image>("Handling", garageMenu.transform);
		// Back in the garage calls the HUD's levelClick rather than ui.back.
		button("Back", garageMenu.transform, hud.levelClick);

		// The game screen: HUD with the touch controls, pause, fail and complete panels.
		hud.gameContainer = world;
		hud.blackScreen = make("BlackScreen", hud.transform);
		var hudPanel = panel("Hud", hud.transform);
		hud.hudPanel = hudPanel;
		hud.timeLabel = label("Time", hudPanel.transform);
		// Three stars and three hearts, named "Star 1" to "Star 3" and "Heart 1" to "Heart 3".
		hud.starsObjects = many(3, i => label("Star " + (i + 1), hudPanel.transform, "*").gameObject);
		hud.heartObjects = many(3, i => label("Heart " + (i + 1), hudPanel.transform, "<3").gameObject);
		hud.parkingBar = make<ParkingBar>("ParkingBar", hudPanel.transform, false);
		hud.parkingBar.countDownObject = make("CountDown", hud.parkingBar.transform);
		hud.parkingBar.progressBar = make<Slider>("Progress", hud.parkingBar.transform);
		hud.parkingBar.timerLabel = label("Timer", hud.parkingBar.transform);
		// describe lists the names of this object's active children as the truck's current control
		// set.
		var controller = make<GameController>("Controls", hudPanel.transform);
		var steerLeft = new List<IsPressedButton>();
		var steerRight = new List<IsPressedButton>();
		var gas = new List<IsPressedButton>();
		var brake = new List<IsPressedButton>();
		var pedal = (System.Func<string, Transform, List<IsPressedButton>, IsPressedButton>)((name, parent, list) => {
			var b = make<IsPressedButton>(name, parent);
			label("Label", b.transform, name);
			list.Add(b);
			return b;
		});
		// Index 0 gives "Left Buttons", 1 "Left Tilt", 2 "Right Buttons" and 3 "Right Tilt"; only
		// the Buttons sets get steer buttons, so steerLeft and steerRight end with two entries
		// each and gas and brake with four.
		var sets = many(4, i => {
			var set = make((i < 2 ? "Left " : "Right ") + (i % 2 == 0 ? "Buttons" : "Tilt"), controller.transform);
			if (i % 2 == 0) {
				pedal("Steer Left", set.transform, steerLeft);
				pedal("Steer Right", set.transform, steerRight);
			}
			// Names repeat across the four sets, so "hold Gas" reaches the first visible Gas in
			// allObjects order.
			pedal("Gas", set.transform, gas);
			pedal("Brake", set.transform, brake);
			return set;
		});
		controller.leftControls = new[] { sets[0], sets[1] };
		controller.rightControls = new[] { sets[2], sets[3] };
		controller.leftSteerButtons = steerLeft.ToArray();
		controller.rightSteerButtons = steerRight.ToArray();
		controller.throttleButtons = gas.ToArray();
		controller.brakeButtons = brake.ToArray();
		// The four steer buttons, left ones first.
		controller.arrowGameObjects = steerLeft.Concat(steerRight).Select(b => b.gameObject).ToArray();
		var pause = panel("Pause", hud.transform);
		pause.AddComponent<PausePanel>();
		// Pause opens through goToPanel, so Resume's ui.back returns from it.
		button("Pause", hudPanel.transform, () => ui.goToPanel(pause));
		button("Resume", pause.transform, ui.back);
		button("Restart", pause.transform, hud.restartClick);
		button("Abandon", pause.transform, hud.clickAbandonLevel);

		var fail = panel<FailPanel>("FailPanel", hud.transform);
		hud.failPanel = fail.gameObject;
		fail.titleLabel = label("Title", fail.transform);
		fail.timeTargetLabel = label("Target", fail.transform);
		// Only the video option is stored as continueButton; the diamond option is wired to its
		// click handler alone.
		button("Continue for 1 diamond", fail.transform, hud.clickContinueFor1);
		fail.continueButton = button("Continue with video", fail.transform, hud.clickContinueForFree);
		var offer = make<HitContinuePanel>("FinishOffer", fail.transform);
		offer.adsButton = button("Finish with video", offer.transform, hud.clickContinueFromFail);
		button("Restart", fail.transform, hud.restartClick);
		button("Garage", fail.transform, hud.garageClick);
		button("Menu", fail.transform, hud.menuClick);
		button("Levels", fail.transform, hud.levelClick);

		var complete = panel<CompletePanel>("CompletePanel", hud.transform);
		hud.completePanel = complete.gameObject;
		complete.timeMissionLabel = label("MissionTime", complete.transform);
		complete.timeTargetLabel = label("TargetTime", complete.transform);
		complete.tweenStars = many(3, i => label("Star " + (i + 1), complete.transform, "*").gameObject);
		complete.rewardObject = make("Reward", complete.transform);
		complete.rewardLabel = label("RewardLabel", complete.rewardObject.transform);
		complete.continueButton = button("Continue", complete.transform, hud.clickContinueFromWin);
		button("Restart", complete.transform, hud.restartClick);
		button("Menu", complete.transform, hud.menuClick);
		// The HUD reuses the title screen's Help panel rather than building its own.
		hud.tutorialPanel = help.gameObject;

		var transition = make<TransitionPanel>("Transition", ui.transform, false);
		// describe reports the first active entry of this array as the current screen, and here
		// only the title screen gets activated.
		ui.screens = new[] { title.gameObject, garage.gameObject, hud.gameObject };
		ui.storePanel = storePanel.gameObject;
		ui.levelSelect = levelSelect.gameObject;
		ui.transitionPanel = transition;
		ui.audioListener = listener;
		// Flag sprites keyed by language code, "en" and "fr".
		ui.flagSprites = new Dictionary<string, Sprite> { { "en", new Sprite { name = "flag en" } }, { "fr", new Sprite { name = "flag fr" } } };
		title.gameObject.SetActive(true);

		// The world: maps, twelve levels, the truck with its trailer, and the arrow.
		var container = make<LevelContainer>("LevelContainer", world.transform);
		container.mapObjects = many(2, i => make(i == 0 ? "City" : "Harbour", world.transform, false));
		// The crash command finds this collider by the name "Wall".
		var wall = make<Collider>("Wall", container.mapObjects[0].transform);
		var police = make<PoliceCarContainer>("PoliceCars", container.mapObjects[0].transform);
		for (int i = 0; i < 2; i++) make<PoliceCar>("Police " + (i + 1), police.transform);
		// Level index i uses map i / 6, so indices 0 to 5 get City and 6 to 11 Harbour; times grow
		// with i, e.g. i = 0 gives 40, 60, 120 and i = 11 gives 95, 115, 230.
		container.levelArray = many(DataManager.totalLevels, i => {
			var lvl = make<LevelClass>("Level " + (i + 1), container.transform, false);
			lvl.mapObject = container.mapObjects[i / 6];
			lvl.timeLevel = new[] { 40f + 5 * i, 60f + 5 * i, 120f + 10 * i };
			lvl.startPoint = make("Start", lvl.transform);
			// Each level gets a checkpoint and then a parking place; for i = 2 they sit at (0, 0,
			// 34) facing 0 and (17, 0, 54) facing 90.
			lvl.parkingSpotArray = new[] {
				spot("Checkpoint", lvl.transform, ParkingSpot.ParkingSpotType.CheckPoint, new Vector3(0, 0, 30 + 2 * i), 0),
				spot("Parking", lvl.transform, ParkingSpot.ParkingSpotType.ParkingPlace, new Vector3(15 + i, 0, 50 + 2 * i), 90)
			};
			return lvl.gameObject;
		}).Select(g => g.GetComponent<LevelClass>()).ToArray();

		var truck = make<EVP.VehicleController>("Truck", world.transform).gameObject;
		truck.AddComponent<EVP.RigidbodyPause>();
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<CarCollider>();
		truck.AddComponent<CarSelfRighting>();
		truck.AddComponent<CarInput>();
		make<Collider>("Body", truck.transform);
		var skin = truck.AddComponent<CarSkin>();
		skin.colorMaterial = paints;
		skin.carMesh = new[] { blank("Paintwork", truck.transform) };
		// describe prints this object's position and heading as the trailer's.
		var trailer = make<EVP.RigidbodyPause>("Trailer", world.transform).gameObject;
		trailer.AddComponent<Rigidbody>();
		hud.playerCar = truck;
		hud.trailerCar = trailer;
		var parking = make<ParkingManager>("ParkingManager", world.transform);
		parking.playerCar = truck;
		// Built inactive and handed over as the prefab for the guide arrow.
		parking.arrowCarPrefab = make("Arrow", world.transform, false);

		// Built last; the returned manager is not used here.
		ads();
	}

	/// <summary>
	/// Five new materials, "Paint 1" to "Paint 5", on every call, so each caller gets its own
	/// array.
	/// </summary>
	static Material[] paintwork() {
		return Enumerable.Range(1, 5).Select(i => new Material { name = "Paint " + i }).ToArray();
	}

	/// <summary>The ad providers, asked in this order.</summary>
	static GlobalAdManager ads() {
		var ads = make<GlobalAdManager>("Ads");
		// Created first so its gameId can be set, yet put last in the provider list.
		var unityAds = make<UnityAdsManager>("UnityAds", ads.transform);
		unityAds.gameId = "1000000";
		ads.adProviderObjects = new[] {
			make<AdMobCustomManager>("AdMob", ads.transform).gameObject,
			make<ChartboostCustomManager>("Chartboost", ads.transform).gameObject,
			make<AdColonyCustomManager>("AdColony", ads.transform).gameObject,
			make<InMobiCustomManager>("InMobi", ads.transform).gameObject,
			make<AddAppterManager>("AddAppter", ads.transform).gameObject,
			unityAds.gameObject
		};
		return ads;
	}

	// The test scene: the ad test screen, the debug label with a video and a URL button, the
	// showroom, a car painted by material index and one coloured by its upgrade.
	static void buildTest() {
		panels.RemoveAll(p => p == null);
		var adTest = make<AdTestScript>("AdTest");
		adTest.table = make<UIDynamicTable>("Table", adTest.transform);
		// One row per ad provider, i.e. as many rows as the manager built here lists, each an
		// active registered panel; BaseUIButtonScript implements IPointerDownHandler, so its
		// buttons count as clickable for find.
		adTest.table.elementsList = many(ads().adProviderObjects.Length, i => {
			var row = panel("Row " + (i + 1), adTest.table.transform, true).AddComponent<AdTestElement>();
			row.title = label("Title", row.transform);
			row.bannerText = label("BannerState", row.transform);
			row.interstitialText = label("InterstitialState", row.transform);
			row.videoText = label("VideoState", row.transform);
			row.bannerButton = make<BaseUIButtonScript>("Banner " + (i + 1), row.transform).gameObject;
			row.interstitialButton = make<BaseUIButtonScript>("Interstitial " + (i + 1), row.transform).gameObject;
			row.videoButton = make<BaseUIButtonScript>("Video " + (i + 1), row.transform).gameObject;
			return row.gameObject;
		}).ToList();

		var debug = panel("Debug", null, true).AddComponent<TestBaseScript>();
		debug.text = label("Label", debug.transform);
		button("Show Video", debug.transform, debug.showVideo);
		// The Website object is named here but gets no Button, Text or label child.
		make<ButtonSimpleUrl>("Website", debug.transform).url = "https://www.example.com/parking-game";

		var showroom = make<NextCar>("Showroom");
		// Three blank cars; describe lists the ones that are active.
		showroom.cars = many(3, i => blank("Car " + (i + 1), showroom.transform).gameObject);

		var colours = new[] { "Red", "Blue", "Chrome" };
		var painted = make<CarSkinMaterial>("PaintedCar");
		// Two parts, Body and Cabin, each with three materials such as "Body Red" and "Cabin
		// Chrome".
		painted.objects = new[] { "Body", "Cabin" }.Select(part => new CarSkinMaterial.GameObjectMaterial {
			gameObject = blank(part, painted.transform).gameObject,
			materials = colours.Select(c => new Material { name = part + " " + c }).ToArray()
		}).ToArray();
		// Each part starts on its first material, so describe shows "Body Red, Cabin Red" before
		// any colour button is clicked.
		foreach (var part in painted.objects) part.gameObject.GetComponent<Renderer>().sharedMaterial = part.materials[0];
		painted.spotLight = make("SpotLight", painted.transform, false);
		for (int i = 0; i < colours.Length; i++) {
			// A fresh copy per pass, because a lambda closing over i would read its final value,
			// 3; with the copy, clicking Blue calls setMaterial(1).
			int index = i;
			button(colours[i], painted.transform, () => painted.setMaterial(index));
		}

		var upgrade = make<UpgradeLevel>("UpgradeCar");
		upgrade.colorMaterial = paintwork();
		// describe prints this mesh's material name, "blank" until UpgradeLevel changes it.
		upgrade.carMesh = new[] { blank("Body", upgrade.transform) };
	}

	/// <summary>
	/// Places a spot at a position with a yaw in degrees, gives it Focus and Disabled children, and
	/// adds an AlphaCollector so its Marking renderer can be faded through one alpha.
	/// </summary>
	static ParkingSpot spot(string name, Transform level, ParkingSpot.ParkingSpotType type, Vector3 position, float yaw) {
		var spot = make<ParkingSpot>(name, level);
		spot.type = type;
		spot.transform.position = position;
		spot.transform.eulerAngles = new Vector3(0, yaw, 0);
		spot.focusGameObject = make("Focus", spot.transform);
		spot.disabledGameObject = make("Disabled", spot.transform);
		spot.gameObject.AddComponent<AlphaCollector>();
		blank("Marking", spot.transform);
		return spot;
	}
}

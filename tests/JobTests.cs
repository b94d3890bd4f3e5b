/*
 * Drives the whole game through the Play helper, as a player would. Each test begins with
 * Play.start and sends text commands such as clicks, holds, waits, crashes, placements and scene
 * loads. It then checks the screen text in Play.screen, the saved fields in Play.data, and the
 * state of singletons and components. Play.capture collects the log output of the commands it
 * wraps, so browser opens, ads and analytics events can be checked. PaidBilling replaces the
 * purchase manager only where a test adds it to a GameObject.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stands in for a store that takes the payment; it lies among the tests alone.</summary>
class PaidBilling : UM_InAppPurchaseManager {
	/// <summary>
	/// Reports success at once, so a purchase finishes within the same click, without waiting for a
	/// store.
	/// </summary>
	public override void Purchase(string productId, System.Action<bool> onResult) { onResult(true); }
}

/// <summary>One test for each job of the game, played from the start as a player would.</summary>
public class JobTests {
	/// <summary>
	/// The first session shows no own-ad buttons, while the session after Play.restart does.
	/// Clicking the ad opens the browser and removes both buttons.
	/// </summary>
	[Fact]
	public void Start_opens_the_title_after_the_logo_and_shows_the_own_ad_from_the_second_session() {
		Play.start(false, 0.1f);
		Assert.Equal("  Logo: ", Play.screen);
		EngineHost.Run(2f);
		Assert.Equal(Scenes.Game, EngineHost.activeScene);
		Assert.StartsWith("Screen: Titlescreen" + System.Environment.NewLine + "  Menu: [Play]", Play.screen);
		Assert.Empty(EngineHost.guiButtons);

		// Restart opens the second session, which the own ad needs before it appears.
		Play.restart();
		Assert.Equal(new[] { "Harbor Crane Rush", "Close" }, EngineHost.guiButtons);
		Assert.Contains("[browser opens] https://play.example.com/apps/harbor-crane-rush", Play.capture(() => Play.run("click Harbor Crane Rush")));
		Assert.Empty(EngineHost.guiButtons);
	}

	/// <summary>
	/// Watching the video on a locked slot activates level 1 of pack 0, which is also the index the
	/// garage is given when level 02 is chosen.
	/// </summary>
	[Fact]
	public void Level_select_leads_an_open_level_to_the_garage_and_unlocks_a_locked_one_with_a_video() {
		Play.start();
		Play.run("click Play", "click Pack 01");
		Assert.Contains("[01 - - -] [Packs] [locked - - - unlock with video] [locked - - -] [locked - - -]", Play.screen);
		Play.run("click locked");
		Assert.True(DataManager.Instance.isLevelActive(0, 1));
		Play.run("click Pack 01", "click 02");
		Assert.StartsWith("Screen: Garage", Play.screen);
		Assert.Equal(1, DataManager.Instance.currentLevel);
	}

	/// <summary>
	/// With 2500 diamonds, buying car 1 for 2000 leaves 500. That is too little for the next car,
	/// so its Buy opens the store instead.
	/// </summary>
	[Fact]
	public void Garage_buys_a_car_with_diamonds_or_opens_the_store_and_the_chosen_car_sets_the_truck() {
		Play.start();
		Play.data.diamonds = 2500;
		Play.run("click Play", "click Pack 01", "click 01", "click >");
		Assert.Contains("GarageMenu: [<] [>] [Buy for 2000] [Back]", Play.screen);
		// The speed bar is checked on car 1's page before buying, so the fill shows the car's
		// stats even while it is not owned.
		Assert.Equal(0.325f, Garage.Instance.speedFill.transform.localScale.x, 2);
		Play.run("click Buy");
		Assert.Equal(500, Play.data.diamonds);
		Assert.True(Play.data.boughtCars[1]);
		Assert.Equal("Paint 2", Garage.Instance.carSkin.carMesh[0].sharedMaterial.name);
		Play.run("click >", "click Buy");
		Assert.Contains("Store: ", Play.screen);

		// Back on car 1 after the store closes, so the truck in the level carries car 1's speed
		// and force values.
		Play.run("click Close", "click <", "click Play");
		var truck = Play.hud.playerCar.GetComponent<EVP.VehicleController>();
		Assert.Equal(45f, truck.maxSpeedForward, 3);
		Assert.Equal(40f, truck.maxSpeedReverse, 3);
		Assert.Equal(12500f, truck.maxDriveForce, 1);
	}

	/// <summary>
	/// The settings choose tilt steering with the controls on the left. First tilt and the Gas
	/// pedal drive the truck. Then the keys take over after the pedal is released and the tilt
	/// returns to 0.
	/// </summary>
	[Fact]
	public void Drive_merges_tilt_pedals_and_keys_into_the_truck_on_the_side_the_settings_chose() {
		Play.start();
		Play.run("click Settings", "click Tilt", "click Left", "click Close");
		Play.toLevel();
		Play.run("tilt 0.28", "hold Gas");
		Assert.Contains("Truck: steer 0.30 throttle 1.00 brake 0.00 handbrake 0.00; Left Tilt; upright", Play.screen);
		Play.run("release Gas", "tilt 0", "key Horizontal 1", "key Vertical -1", "key space 1");
		// Vertical -1 gives a negative throttle together with full brake, and the space key sets
		// the handbrake. The Left Tilt label stays, because the keys do not change the chosen
		// controls.
		Assert.Contains("Truck: steer 0.60 throttle -1.00 brake 1.00 handbrake 1.00; Left Tilt", Play.screen);
	}

	/// <summary>
	/// The level clock stays at zero until throttle is applied. The guide arrow points at the
	/// current spot. Passing spot 0 moves on to spot 1, and the level ends only after the truck has
	/// stayed in the final spot for five seconds.
	/// </summary>
	[Fact]
	public void Parking_starts_the_clock_on_throttle_passes_the_checkpoint_and_holds_five_seconds() {
		Play.start();
		Play.toLevel();
		var level = Play.hud.currentLevel;
		Play.run("wait 3");
		Assert.Equal(0f, Play.hud.levelTime);
		Play.run("hold Gas", "release Gas");
		// The range allows for frame steps around the roughly two seconds that pass between the
		// first throttle and the check.
		Assert.InRange(Play.hud.levelTime, 1.9f, 2.1f);
		var arrow = GameObject.Find("Arrow(Clone)").transform;
		var toSpot = level.currentSpot.transform.position - arrow.position;
		// The height difference is dropped, so only the horizontal heading of the arrow is
		// compared with the unit direction to the spot.
		toSpot.y = 0;
		Assert.Equal(0f, Vector3.Distance(arrow.forward, toSpot * (1f / toSpot.magnitude)), 3);

		Play.place(0);
		Assert.Equal(1, level.currentSpotIndex);
		Play.place(1);
		Assert.True(level.isParking);
		Assert.Contains("Wait 5", Play.screen);
		// Three seconds into the five-second hold the state is still Game, and two more seconds
		// reach End.
		Play.run("wait 3");
		Assert.Equal(GameHud.ParkingState.Game, Play.hud.currentState);
		Play.run("wait 2");
		Assert.Equal(GameHud.ParkingState.End, Play.hud.currentState);
		Assert.Contains("CompletePanel", Play.screen);
	}

	/// <summary>
	/// The first win of level 0 pays 4000 and gives three stars. Replaying it pays nothing more.
	/// Winning the last level pays 7500 and offers no Continue.
	/// </summary>
	[Fact]
	public void Win_shows_times_stars_and_reward_pays_it_once_and_the_last_level_finishes_the_game() {
		Play.start();
		Play.toLevel();
		Play.win();
		Assert.Contains("CompletePanel: Your time: 00:03:03 Target time: 00:40:00 * * * Reward: 4000 [Continue]", Play.screen);
		Assert.Equal(4000, Play.data.diamonds);
		Assert.Equal(3, Play.data.starsLevels[0]);
		// A win unlocks the following level, and Continue then opens the garage for level index 1.
		Assert.True(Play.data.unlockLevels[1]);
		Play.run("click Continue");
		Assert.StartsWith("Screen: Garage", Play.screen);
		Assert.Equal(1, DataManager.Instance.currentLevel);

		Play.run("click Back", "click Pack 01", "click 01", "click Play");
		Play.win();
		Assert.Equal(4000, Play.data.diamonds);
		Assert.DoesNotContain("Reward", Play.screen);

		// Unlocking index 11 makes Pack 03 level 04 selectable. The test treats that level as the
		// last one, whose win shows the finished-game text.
		Play.data.unlockLevels[11] = true;
		Play.run("click Menu", "click Play", "click Pack 03", "click 04", "click Play");
		Play.win();
		Assert.Contains("CompletePanel: Check out out other games! Congratulation, you finished the game!", Play.screen);
		Assert.DoesNotContain("[Continue]", Play.screen);
		// Both the first reward of 4000 and the last level's 7500 remain, since the repeated win
		// of level 0 added nothing.
		Assert.Equal(4000 + 7500, Play.data.diamonds);
	}

	/// <summary>
	/// Three crashes, spaced by four-second waits, end the level with the crash text. A timeout
	/// gives the time-over text. Each continue and way out is then tried.
	/// </summary>
	[Fact]
	public void Fail_by_crash_or_time_offers_the_continues_and_the_ways_out() {
		Play.start();
		Play.toLevel();
		Play.run("hold Gas", "release Gas", "crash 5", "wait 4", "crash 5", "wait 4", "crash 5");
		Assert.Contains("FailPanel: You crashed! Target time: 00:40:00 [Continue for 1 diamond] [Continue with video] [Finish with video]", Play.screen);
		// With no diamonds, the one-diamond continue opens the store. After 1 diamond is granted,
		// the same button spends it, resumes play and refills health to 3.
		Play.run("click Continue for 1 diamond");
		Assert.Contains("Store: ", Play.screen);
		Play.data.diamonds = 1;
		Play.run("click Close", "click Continue for 1 diamond");
		Assert.Equal(0, Play.data.diamonds);
		Assert.Equal(GameHud.ParkingState.Game, Play.hud.currentState);
		Assert.Equal(3, Play.hud.health);

		// Two minutes of play run past the target time, which gives the time-over fail.
		Play.run("wait 120");
		Assert.Contains("FailPanel: Time over!", Play.screen);
		Play.run("click Continue with video");
		Assert.Equal(GameHud.ParkingState.Game, Play.hud.currentState);

		// Abandoning from the pause menu shows the fail panel again. Finish with video then leaves
		// for the garage and stores one star for the level.
		Play.run("click Pause", "click Abandon");
		Assert.Contains("FailPanel: Time over!", Play.screen);
		Play.run("click Finish with video");
		Assert.StartsWith("Screen: Garage", Play.screen);
		Assert.Equal(1, Play.data.starsLevels[0]);

		// Restart after a crash fail puts the level back to Init with full health.
		Play.run("click Play", "hold Gas", "release Gas", "crash 5", "wait 4", "crash 5", "wait 4", "crash 5", "click Restart");
		Assert.Equal(GameHud.ParkingState.Init, Play.hud.currentState);
		Assert.Equal(3, Play.hud.health);
		// Restarted within the pause after the last hit: the new level counts its hits.
		Play.run("hold Gas", "release Gas", "crash 5", "wait 4", "crash 5", "wait 4", "crash 5");
		Assert.Contains("FailPanel: You crashed!", Play.screen);
		// The last Restart is followed by each Abandon exit in turn: Garage, Levels and Menu, each
		// landing on its own screen.
		Play.run("click Restart");
		Play.run("click Pause", "click Abandon", "click Garage");
		Assert.StartsWith("Screen: Garage", Play.screen);
		Play.run("click Play", "click Pause", "click Abandon", "click Levels");
		Assert.Contains("LevelSelect: [Pack 01]", Play.screen);
		Play.run("click Pack 01", "click 01", "click Play", "click Pause", "click Abandon", "click Menu");
		Assert.Contains("Menu: [Play]", Play.screen);
	}

	/// <summary>
	/// Without PaidBilling, buying the 5000 pack fails and shows a dialog that Cancel closes, with
	/// no diamonds added. The video pack adds 500, and Restore logs that nothing was found.
	/// </summary>
	[Fact]
	public void Store_lists_the_packs_fails_the_unpaid_purchase_pays_the_video_and_restores() {
		Play.start();
		Play.run("click Store");
		Assert.Contains("Store: [500x WATCH VIDEO Watch a video]", Play.screen);
		Assert.Contains("[5000x 0.99 $ Best value] [15000x 2.99 $ Best value] [40000x 4.99 $ Best value]", Play.screen);
		Play.run("click 5000x");
		Assert.Contains("PurchaseFailed(Clone): Purchase failed [Cancel]", Play.screen);
		Play.run("click Cancel");
		Assert.DoesNotContain("PurchaseFailed", Play.screen);
		Assert.Equal(0, Play.data.diamonds);
		Play.run("click 500x");
		Assert.Contains("Currency: 500 [+]", Play.screen);
		Assert.Contains("nothing to restore", Play.capture(() => Play.run("click Restore")));
	}

	/// <summary>
	/// The Settings screen starts with music and sound on, button controls and the right side. The
	/// checks cover the music object, the listener volume, the stored steering fields, and the
	/// level unlock that Reset Progress clears.
	/// </summary>
	[Fact]
	public void Settings_switch_sound_music_controls_and_sensitivity_show_the_language_and_reset_progress() {
		Play.start();
		Play.run("click Settings");
		Assert.Contains("Settings: [Music: on] [Sound: on] [Buttons: on] [Tilt: off] [Left: off] [Right: on] Sensitivity=0.50 English", Play.screen);
		Assert.Equal("flag en", Object.FindObjectOfType<Settings>().languageButton.icon.sprite.name);
		Play.data.unlockLevels[3] = true;
		// The second Tilt click leaves tilt on, so clicking the control already chosen does not
		// switch it back. Level 3 is unlocked first so that Reset Progress has something to clear.
		Play.run("click Music", "click Sound", "click Tilt", "click Tilt", "click Left", "slider Sensitivity 0.8", "click Reset Progress");
		Assert.Contains("[Buttons: off] [Tilt: on] [Left: on] [Right: off]", Play.screen);
		Assert.False(CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled);
		Assert.False(CustomUnitySingletonPersistent<SoundManager>.Instance.music.activeSelf);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1, Play.data.steerType);
		Assert.Equal(0, Play.data.steerPosition);
		Assert.Equal(0.8f, Play.data.steerSensitivity);
		Assert.False(Play.data.unlockLevels[3]);
	}

	/// <summary>
	/// Progress, diamonds and the sound setting from one session come back after a restart, and the
	/// restart ends the first session.
	/// </summary>
	[Fact]
	public void Save_keeps_progress_diamonds_and_settings_across_a_restart() {
		Play.start();
		Play.toLevel();
		Play.win();
		Play.run("click Menu", "click Settings", "click Sound");
		Play.restart();
		Assert.Equal(4000, Play.data.diamonds);
		Assert.Equal(3, Play.data.starsLevels[0]);
		Assert.True(Play.data.unlockLevels[1]);
		Assert.False(Play.data.soundEnabled);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Play.data.isFirstSession);

		// Broadcasting OnApplicationPause must save the 7 diamonds, because they come back after
		// Play.start(true).
		Play.data.diamonds = 7;
		EngineHost.Broadcast("OnApplicationPause", true);
		Play.start(true);
		Assert.Equal(7, Play.data.diamonds);
	}

	/// <summary>
	/// The first bundled sheet is added to the saved data before the restart. The asserted texts,
	/// prices, rewards, car prices, game list and ad id then show what the sheets load.
	/// </summary>
	[Fact]
	public void Data_sheets_bundled_load_into_local_data() {
		Play.start();
		Play.data.localDataStrings.Add(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localDataStrings[0]);
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		// The restart runs under a culture whose decimal separator is a comma, so the asserted
		// prices such as 0.99 show that the sheets are read the same under any current culture.
		// The finally block restores the culture for the tests that follow.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { Play.restart(); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		var local = CustomUnitySingletonPersistent<LocalDataManager>.Instance;
		Assert.Equal("Target time:", local.localizedText("TargetTime"));
		Assert.Equal("WATCH VIDEO", local.localizedText("WatchVideo", true));
		Assert.Equal(new[] { 5000, 15000, 40000 }, local.localData.storeSettings.diamondPacks.Select(p => p.value));
		Assert.Equal(new[] { 0.99f, 2.99f, 4.99f }, local.localData.storeSettings.diamondPacks.Select(p => p.defaultPrice));
		Assert.Equal(500, local.localData.storeSettings.videoAdsRewardDiamonds);
		Assert.Equal(new[] { 0, 2000, 3000, 4000, 5000 }, local.localData.localItemsSettings.carSkinsPrices.Select(p => p.priceDiamonds));
		Assert.Equal(3, local.localData.crossPromotionSettings.games.Count);
		Assert.Equal("example-interstitial-android-0001", local.localData.adMobInterstitial.platformValue);
	}

	/// <summary>
	/// An interstitial shows on entering a level, on a crash fail, on Restart, on Abandon and on
	/// Menu, but not on Pause. On the ad test screen, each row lists its flags, and the buttons
	/// play a video, place a banner and show an interstitial.
	/// </summary>
	[Fact]
	public void Ads_show_interstitials_at_the_game_moments_videos_and_the_ad_test_screen() {
		Play.start();
		string log = Play.capture(() => Play.toLevel());
		Assert.Contains("[interstitial ad shows]", log);
		Play.run("hold Gas", "release Gas", "crash 5", "wait 4", "crash 5", "wait 4");
		foreach (var moment in new[] { "crash 5", "click Restart", "click Pause", "click Abandon", "click Menu" }) {
			log = Play.capture(() => Play.run(moment));
			// Only the Pause moment is expected to run without an interstitial.
			Assert.Equal(!moment.Contains("Pause"), log.Contains("[interstitial ad shows]"));
		}

		Play.run("load TestScene", "wait 0.2");
		Assert.Contains("Row 1: AdMob TRUE TRUE FALSE [Banner 1]", Play.screen);
		Assert.Contains("Row 2: Chartboost FALSE FALSE FALSE", Play.screen);
		Assert.Contains("Row 6: UnityAds FALSE FALSE TRUE", Play.screen);
		// The banner label of the ad test element is green.
		Assert.Equal(Color.green, Object.FindObjectOfType<AdTestElement>().bannerText.color);
		log = Play.capture(() => Play.run("click Video 6", "click Banner 1", "click Interstitial 1"));
		Assert.Contains("[video ad plays]", log);
		Assert.Contains("[banner ad at LowerCenter]", log);
		Assert.Contains("[interstitial ad shows]", log);
	}

	/// <summary>
	/// The Help screen shows More Games by default and Partner Games under the partner cobrand.
	/// Each opens its own page. A URL button opens its page only while its component is enabled.
	/// </summary>
	[Fact]
	public void Web_links_open_more_games_the_partner_and_url_buttons_and_the_tutorial_follows_the_cobrand() {
		Play.start();
		string opened = Play.capture(() => Play.run("click More Games", "click Help"));
		Assert.Contains("[browser opens] https://games.example.com/more?utm_campaign=Parking_Game&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content=simple|menu", opened);
		Assert.Contains("Help: [More Games] [Exit]", Play.screen);
		// Starting again with the partner cobrand swaps the Help button and its target page.
		Play.start(cobrand: WebManager.Cobrands.y8);
		Play.run("click Help");
		Assert.Contains("Help: [Partner Games] [Exit]", Play.screen);
		Assert.Contains("[browser opens] http://www.y8.com/", Play.capture(() => Play.run("click Partner Games")));

		Play.run("load TestScene");
		Assert.Contains("[browser opens] https://www.example.com/parking-game", Play.capture(() => Play.run("click Website")));
		// With the component disabled, the click opens nothing.
		Object.FindObjectOfType<ButtonSimpleUrl>().enabled = false;
		Assert.DoesNotContain("[browser opens]", Play.capture(() => Play.run("click Website")));
	}

	/// <summary>
	/// With PaidBilling in place, buying the 5000 pack succeeds and marks the player as a spender.
	/// The diamonds check traces 4000 from the win, minus 2000 for car 1, plus 5000 from the pack.
	/// </summary>
	[Fact]
	public void Analytics_sends_level_start_win_continue_buy_skin_and_spender() {
		Play.start();
		new GameObject("Billing").AddComponent<PaidBilling>();
		string log = Play.capture(() => {
			Play.toLevel();
			Play.win();
			Play.run("click Continue", "click >", "click Buy", "click +", "click 5000x", "click Close", "click <", "click Play");
			Play.run("hold Gas", "release Gas", "crash 5", "wait 4", "crash 5", "wait 4", "crash 5", "click Continue with video");
		});
		Assert.Contains("[analytics] LevelStart Pack=0, Level=0", log);
		Assert.Contains("[analytics] LevelWin Pack=0, Level=0, Stars=3", log);
		Assert.Contains("[analytics] BuyNewSkin Index=_1, Value=2000", log);
		Assert.Contains("[analytics] Spender Spender=1", log);
		// The video continue comes from level index 1, which Continue selected after the win.
		Assert.Contains("[analytics] LevelContinueWithAds Pack=0, Level=1", log);
		Assert.Equal(4000 - 2000 + 5000, Play.data.diamonds);
		Assert.True(Play.data.analyticsUserType);
	}

	/// <summary>
	/// A truck placed on its side is reported as tipped and then set upright, keeping its 30-degree
	/// heading. Police cars turned off return when their container is re-enabled. Shuffling keeps
	/// the first level and the same set of levels. The test scene paints, swaps and loads cars.
	/// </summary>
	[Fact]
	public void Car_helpers_right_the_car_paint_skins_list_police_change_cars_and_shuffle_levels() {
		Play.start();
		Play.toLevel();
		var truck = Play.hud.playerCar.transform;
		// After 1.5 seconds the truck is still tipped, and one more second rights it.
		Play.run("place Truck 0 0 30 150", "wait 1.5");
		Assert.Contains("; tipped", Play.screen);
		Play.run("wait 1");
		Assert.True(truck.up.y > 0.99f);
		Assert.Equal(30f, truck.eulerAngles.y, 2);
		Assert.Equal("Paint 1", truck.GetComponent<CarSkin>().carMesh[0].sharedMaterial.name);

		var police = Object.FindObjectOfType<PoliceCarContainer>();
		Assert.Equal(2, police.policeCars.Count);
		police.policeCars[0].gameObject.SetActive(false);
		police.gameObject.SetActive(false);
		police.gameObject.SetActive(true);
		Assert.True(police.policeCars[0].gameObject.activeSelf);

		var container = CustomUnitySingleton<LevelContainer>.Instance;
		var first = container.levelArray[0];
		var all = container.levelArray.ToList();
		container.shuffleLevels();
		Assert.Same(first, container.levelArray[0]);
		// Sorting both lists by name shows the shuffle only reorders levels, with none lost or
		// duplicated.
		Assert.Equal(all.OrderBy(l => l.name), container.levelArray.OrderBy(l => l.name));

		Play.data.carColor[DataManager.Instance.currentCar] = 1;
		Play.run("load TestScene", "click Chrome");
		Assert.Contains("Painted car: Body Chrome, Cabin Chrome; spot light on", Play.screen);
		Assert.Contains("Upgrade car: Paint 2", Play.screen);
		Play.run("click Blue", "click ChangeCar");
		Assert.Contains("Painted car: Body Blue, Cabin Blue; spot light off", Play.screen);
		Assert.Contains("Showroom: Car 2" + System.Environment.NewLine, Play.screen);
		// Two more ChangeCar clicks return to Car 1, so three clicks in total cycle back to the
		// first car.
		Play.run("click ChangeCar", "click ChangeCar");
		Assert.Contains("Showroom: Car 1" + System.Environment.NewLine, Play.screen);
		// The city scene cannot be loaded, which is reported in the log.
		Assert.Contains("Scene 'MafiaCity' couldn't be loaded", Play.capture(() => Play.run("click Go to City")));
	}

	/// <summary>
	/// The debug line first shows the more-games URL and then the screen orientation once it
	/// changes, and Show Video plays a video ad.
	/// </summary>
	[Fact]
	public void Debug_screen_shows_the_more_games_url_then_the_orientation_and_plays_a_video() {
		Play.start();
		Play.run("load TestScene");
		Assert.Contains("Debug: https://games.example.com/more [Show Video]", Play.screen);
		Play.run("orientation LandscapeLeft");
		Assert.Contains("Debug: LandscapeLeft [Show Video]", Play.screen);
		Assert.Contains("[video ad plays] aaa", Play.capture(() => Play.run("click Show Video")));
	}
}

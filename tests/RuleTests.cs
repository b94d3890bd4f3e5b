/*
 * Checks the game's rules against a running game. Most tests begin with Play.start for a fresh
 * save, then mix scripted player commands (Play.run) with direct writes to fields and calls on
 * singletons, and assert on the resulting state or on the text of Play.screen. The SetField and
 * UtilParking tests call static helpers and load no scene. The assembly turns off test
 * parallelization because every test shares the same engine host, singletons and save path.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests {
	/// <summary>
	/// Looked up on every access, so it returns the controller of whichever scene the last
	/// Play.start loaded.
	/// </summary>
	static GameController controller { get { return CustomUnitySingleton<GameController>.Instance; } }

	[Fact]
	public void DataManager_moves_across_packs_stops_at_the_last_level_keeps_best_stars_pays_once_unlocks_and_resets() {
		Play.start();
		var game = DataManager.Instance;
		game.currentLevel = 3;
		// Pack 0 level 3 steps to pack 1 level 0, so each pack here holds four levels. At pack 2
		// level 3, isLastLevel is true and setNextLevel leaves both indices where they are.
		game.setNextLevel();
		Assert.Equal((1, 0), (game.currentPack, game.currentLevel));
		game.currentPack = 2;
		game.currentLevel = 3;
		Assert.True(game.isLastLevel);
		game.setNextLevel();
		Assert.Equal((2, 3), (game.currentPack, game.currentLevel));

		game.currentPack = 1;
		game.currentLevel = 0;
		// Completing pack 1 level 0 with 3 stars and then 1 star keeps the best score, 3. It is
		// stored at flat index 4 (pack 1 × 4 + level 0), and the next index, 5, is unlocked.
		game.levelComplete(3);
		game.levelComplete(1);
		Assert.Equal(3, Play.data.starsLevels[4]);
		Assert.True(Play.data.unlockLevels[5]);
		// The second reward call adds nothing, so the total is 6000 after both calls.
		game.levelCompleteReward();
		game.levelCompleteReward();
		Assert.Equal(6000, Play.data.diamonds);
		// totalStars counts only unlocked levels: it reads 0 until index 4 is marked unlocked,
		// then 3.
		Assert.Equal(0m, game.totalStars);
		Play.data.unlockLevels[4] = true;
		Assert.Equal(3m, game.totalStars);

		// Unlocking a level clears its stored stars. resetProgress relocks pack 1, keeps pack 0
		// level 0 active, clears the reward flags and leaves the steering type alone. setLastLevel
		// then moves to unlocked index 2, which is pack 0 level 2.
		game.unlockLevel(1, 0);
		Assert.Equal(0, Play.data.starsLevels[4]);
		Assert.True(game.isLevelActive(1, 0));
		Play.data.steerType = 1;
		game.resetProgress();
		Assert.False(game.isLevelActive(1, 0));
		Assert.True(game.isLevelActive(0, 0));
		Assert.False(Play.data.isRewardChecked[4]);
		Assert.Equal(1, Play.data.steerType);
		Play.data.unlockLevels[2] = true;
		game.setLastLevel();
		Assert.Equal((0, 2), (game.currentPack, game.currentLevel));
	}

	[Fact]
	public void GameHud_stars_by_time_and_continue_time_given_back_and_hearts_from_real_hits_only() {
		Play.start();
		Play.toLevel();
		// Pressing gas starts the level clock. A time of 50 s earns 2 stars and 70 s earns 1.
		Play.run("hold Gas", "release Gas");
		var hud = Play.hud;
		hud.levelTime = 50;
		Assert.Equal(2, hud.finalStars);
		hud.levelTime = 70;
		Assert.Equal(1, hud.finalStars);

		hud.levelTime = 25;
		// Only one of these three back-to-back crashes costs a heart. Health drops to 2 and the
		// third heart icon is hidden. The later crashes are spaced by 4-second waits so that each
		// one counts.
		Play.run("crash 2", "crash 3", "crash 3");
		Assert.Equal(2, hud.health);
		Assert.False(Play.hud.heartObjects[2].activeSelf);
		Play.run("wait 4", "crash 3", "wait 4", "crash 3");
		// Two spaced hits empty the hearts, and the level fails with reason 0.
		Assert.Equal(0, hud.failReasonIndex);
		Play.data.diamonds = 3;
		float before = hud.levelTime;
		// Continuing for a diamond after a health fail takes between 8.9 and 10 s off the clock,
		// which brings the star count back to 2.
		Play.run("click Continue for 1 diamond");
		Assert.InRange(hud.levelTime, before - 10, before - 8.9f);
		Assert.Equal(2, hud.finalStars);

		// At 119 s, a 2-second wait fails the level on time with reason 1. Continuing then sets
		// the clock to about 1 s.
		hud.levelTime = 119;
		Play.run("wait 2", "click Continue for 1 diamond");
		Assert.Equal(1, hud.failReasonIndex);
		Assert.InRange(hud.levelTime, 0.9f, 1.1f);

		// Hits are sent straight to OnCollisionEnter at speed 9, once with a wheel-on-wheel
		// contact and once with a trigger collider. Neither costs a heart, so health stays at 3.
		var wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
		var trigger = new GameObject("Trigger").AddComponent<Collider>();
		trigger.isTrigger = true;
		foreach (var hit in new[] { new ContactPoint { thisCollider = wheel, otherCollider = wheel }, new ContactPoint { thisCollider = trigger, otherCollider = trigger } }) {
			Play.run("wait 4");
			hud.playerCar.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(9, 0, 0), contacts = new[] { hit } });
		}
		Assert.Equal(3, hud.health);
		Play.run("wait 4", "crash 3", "wait 4", "crash 3", "wait 4");
		// After a health fail at 5 s, the clock lands near 1 s rather than going below it.
		hud.levelTime = 5;
		Play.run("crash 3", "click Continue for 1 diamond");
		Assert.InRange(hud.levelTime, 0.9f, 1.1f);
	}

	[Fact]
	public void LevelClass_measures_distance_and_angle_and_restarts_the_wait_when_the_trailer_drifts_out() {
		Play.start();
		Play.toLevel();
		Play.run("hold Gas", "release Gas");
		// Spot 0 is the checkpoint and spot 1 is the parking place. A sideways offset of 4.4 and a
		// 20° turn each fill the bar only to 0.5 without counting as parked. An offset of 1.4 with
		// a 5° turn counts, and the label shows "Wait 5".
		Play.place(0);
		var level = Play.hud.currentLevel;
		var bar = Play.hud.parkingBar;
		Play.place(1, 4.4f);
		Assert.Equal(0.5f, bar.progressBar.value, 3);
		Assert.False(level.isParking);
		Play.place(1, 0, 20);
		Assert.Equal(0.5f, bar.progressBar.value, 3);
		Play.place(1, 1.4f, 5);
		Assert.True(level.isParking);
		Assert.Equal("Wait 5", bar.timerLabel.text);
		Play.run("wait 3");
		// Drifting out after 3 s restarts the wait from zero. After returning, 3 s is not enough
		// (3 + 3 would have passed 5 if the count had resumed), and a further 1.1 s ends the
		// level.
		Play.place(1, 3f);
		Assert.False(level.isParking);
		Play.place(1);
		Play.run("wait 3");
		Assert.Equal(GameHud.ParkingState.Game, Play.hud.currentState);
		Play.run("wait 1.1");
		Assert.Equal(GameHud.ParkingState.End, Play.hud.currentState);
	}

	[Fact]
	public void GameController_dead_zone_sensitivity_opposite_buttons_and_no_drive_when_paused_or_ended() {
		Play.start();
		Play.toLevel();
		// Opposite steering buttons cancel to 0. Gas and brake held together give throttleReverse
		// 0 and brake 1.
		Play.run("hold Steer Left", "hold Steer Right", "hold Gas", "hold Brake");
		Assert.Equal(0f, controller.steer);
		Assert.Equal(0f, controller.throttleReverse);
		Assert.Equal(1f, controller.brake);
		Play.run("release Steer Left", "release Brake", "release Gas");
		// With only right steering held, steer follows the sensitivity setting: 0.2 at setting 0
		// and 1 at setting 1.
		Play.data.steerSensitivity = 0;
		Assert.Equal(0.2f, controller.steer, 3);
		Play.data.steerSensitivity = 1;
		Assert.Equal(1f, controller.steer, 3);
		Play.run("release Steer Right");

		Play.data.steerType = 1;
		// With tilt steering, a tilt of 0.05 falls inside the dead zone and gives 0, while a tilt
		// of -0.28 gives -0.5.
		Play.run("tilt 0.05");
		Assert.Equal(0f, controller.steer);
		Play.run("tilt -0.28");
		Assert.Equal(-0.5f, controller.steer, 3);

		// While paused, steer, throttle and reverse read 0 and both brakes read 1. After Resume,
		// the gas that is still held gives throttle 1 again. After a win, the car is held with
		// brake 1.
		Play.run("hold Gas", "key space 1", "click Pause");
		Assert.Equal((0f, 0f, 0f, 1f, 1f), (controller.steer, controller.throttle, controller.reverse, controller.brake, controller.handBrake));
		Play.run("click Resume");
		Assert.Equal(1f, controller.throttle);
		Play.hud.winGame();
		Assert.Equal((0f, 0f, 1f), (controller.throttleReverse, controller.throttle, controller.brake));
	}

	[Fact]
	public void UserInterface_panel_stack_pauses_and_resumes_the_game_and_pops_back_to_a_lower_panel() {
		Play.start();
		var ui = CustomUnitySingleton<UserInterface>.Instance;
		var menu = Object.FindObjectOfType<Titlescreen>().menuPanel;
		// Going to a panel that is already lower in the stack pops every panel above it. After one
		// second those panels are inactive.
		Play.run("click Play", "click Back");
		Assert.True(ui.isPanelActive(menu));
		ui.goToPanel(ui.levelSelect);
		ui.goToPanel(ui.storePanel);
		ui.goToPanel(menu);
		EngineHost.Run(1f);
		Assert.True(ui.isPanelActive(menu));
		Assert.False(ui.storePanel.activeSelf);
		Assert.False(ui.levelSelect.activeSelf);

		Play.toLevel();
		// Pausing freezes levelTime through a 2-second wait, and Resume lets it grow again.
		Play.run("hold Gas", "release Gas", "click Pause");
		float paused = Play.hud.levelTime;
		Play.run("wait 2");
		Assert.Equal(GameHud.ParkingState.Pause, Play.hud.currentState);
		Assert.Equal(paused, Play.hud.levelTime);
		Play.run("click Resume");
		Assert.Equal(GameHud.ParkingState.Game, Play.hud.currentState);
		Assert.True(Play.hud.levelTime > paused);
	}

	[Fact]
	public void StorePanel_gives_three_videos_then_waits_ten_minutes_shown_as_minutes_and_seconds() {
		Play.start();
		// Three video rewards bring a fresh save to 1500 diamonds. The fourth click adds nothing
		// while the button counts down ten minutes as mm:ss, showing 10:00 or 09:59 depending on
		// whether a second has already ticked.
		Play.run("click Store", "click 500x", "click 500x", "click 500x");
		Assert.Equal(1500, Play.data.diamonds);
		Assert.Matches(@"\[500x WAIT FOR: (10:00|09:59) ", Play.screen);
		Play.run("click 500x");
		Assert.Equal(1500, Play.data.diamonds);
	}

	[Fact]
	public void Sheet_parsers_fill_on_good_data_and_keep_what_their_comments_say_on_bad_or_empty_data() {
		Play.start();
		var target = new LocalDataObject.StoreSettings();
		// After the entry whose value cannot be converted, skuPrefix stays "p" rather than taking
		// the later "q". Malformed JSON and empty input change nothing.
		GoogleSpreadsheetUtils.parseGeneralSettings(target, "[{\"key\":\"skuPrefix\",\"value\":\"p\"},{\"key\":\"videoAdsRewardDiamonds\",\"value\":\"lots\"},{\"key\":\"skuPrefix\",\"value\":\"q\"}]");
		Assert.Equal("p", target.skuPrefix);
		GoogleSpreadsheetUtils.parseGeneralSettings(target, "[{");
		GoogleSpreadsheetUtils.parseGeneralSettings(target, "");
		Assert.Equal("p", target.skuPrefix);

		// Each pack row gives its amount in value2 and its default price in value3. A diamondPacks
		// row with an empty price keeps the earlier 10, while skuPrefix is still taken from
		// value1.
		GoogleSpreadsheetUtils.parseStoreSettings(target, "[{\"key\":\"diamondPacks\",\"value1\":\"1\",\"value2\":\"10\",\"value3\":\"0.5\"},{\"key\":\"coinPacks\",\"value1\":\"2\",\"value2\":\"20\",\"value3\":\"1.5\"},{\"key\":\"videoAdsRewardDiamonds\",\"value1\":\"7\"}]");
		Assert.Equal((10, 0.5f, 20, 7), (target.diamondPacks[0].value, target.diamondPacks[0].defaultPrice, target.coinPacks[0].value, target.videoAdsRewardDiamonds));
		GoogleSpreadsheetUtils.parseStoreSettings(target, "[{\"key\":\"skuPrefix\",\"value1\":\"r\"},{\"key\":\"diamondPacks\",\"value1\":\"1\",\"value2\":\"99\",\"value3\":\"\"}]");
		Assert.Equal(("r", 10), (target.skuPrefix, target.diamondPacks[0].value));

		var prices = new LocalDataObject.LocalItemsSettings.ItemPrices[0];
		GoogleSpreadsheetUtils.parseLocalPrices(ref prices, "[{\"key\":\"a\",\"value1\":\"1\",\"value2\":\"2\"}]");
		Assert.Equal(("a", 1, 2), (prices.Single().name, prices[0].priceCoins, prices[0].priceDiamonds));

		var games = new List<LocalDataObject.CrossPromotionSettings.GameThumb>();
		// The entry named "Parking Game" and the entry with an empty name are dropped. Input that
		// is not JSON leaves the list as it was.
		GoogleSpreadsheetUtils.parseArrayDataToList(ref games, "[{\"name\":\"Parking Game\"},{\"name\":\"\"},{\"name\":\"Other\",\"googlePlay\":\"g\",\"iTunes\":\"i\"}]");
		Assert.Equal("Other", games.Single().name);
		GoogleSpreadsheetUtils.parseArrayDataToList(ref games, "not json");
		Assert.Single(games);

		var texts = new Dictionary<string, Dictionary<string, string>> { { "de", new Dictionary<string, string>() } };
		// "Hi" is stored under "en", the row after the French-only row is not added, and the
		// existing "de" table is kept.
		GoogleSpreadsheetUtils.parseArrayDataToDictionary(texts, "[{\"Key\":\"Key\",\"en\":\"en\"},{\"Key\":\"Hi\",\"en\":\"Hello\"},{\"Key\":\"Bye\",\"fr\":\"Salut\"},{\"Key\":\"Late\",\"en\":\"Late\"}]");
		Assert.Equal("Hello", texts["en"]["Hi"]);
		Assert.False(texts["en"].ContainsKey("Late"));
		Assert.True(texts.ContainsKey("de"));

		var ads = new LocalDataObject();
		GoogleSpreadsheetUtils.parseAdCodes(ads, "[{\"key\":\"adMobBanner\",\"googlePlay\":\"g\",\"iTunes\":\"i\"}]");
		Assert.Equal(("g", "i"), (ads.adMobBanner.googlePlay, ads.adMobBanner.iTunes));

		var results = new List<GoogleSpreadsheetUtils.GetDataResult>();
		var host = CustomUnitySingletonPersistent<LocalDataManager>.Instance;
		// Results arrive through the callback in call order. Sheet 0 with an empty name reports
		// ERROR, the localization sheet's response contains "TargetTime", and sheet 99 reports
		// SUCCESS with an empty response.
		GoogleSpreadsheetUtils.getDataFromSpreadsheet(host, 0, "", "id", "pass", results.Add);
		GoogleSpreadsheetUtils.getDataFromSpreadsheet(host, 4, "Localization", "id", "pass", results.Add);
		GoogleSpreadsheetUtils.getDataFromSpreadsheet(host, 99, "Missing", "id", "pass", results.Add);
		Assert.Equal(GoogleSpreadsheetUtils.GetDataResult.EndStatus.ERROR, results[0].status);
		Assert.Contains("TargetTime", results[1].responseString);
		Assert.Equal((GoogleSpreadsheetUtils.GetDataResult.EndStatus.SUCCESS, ""), (results[2].status, results[2].responseString));
	}

	[Fact]
	public void A_car_price_sheet_with_a_cell_it_could_not_parse_leaves_the_garage_its_earlier_prices() {
		Play.start();
		var local = CustomUnitySingletonPersistent<LocalDataManager>.Instance;
		// Writing "3,000" in place of "3000" in the car price sheet leaves a cell that cannot be
		// parsed. Two garage steps later the car is still offered for 3000, and no engine errors
		// are logged.
		GoogleSpreadsheetUtils.parseLocalPrices(ref local.localData.localItemsSettings.carSkinsPrices, local.localDataStrings[2].Replace("\"3000\"", "\"3,000\""));
		Play.run("click Play", "click Pack 01", "click 01", "click >", "click >");
		Assert.Empty(EngineHost.errors);
		Assert.Contains("GarageMenu: [<] [>] [Buy for 3000]", Play.screen);
	}

	[Fact]
	public void SetField_converts_strings_to_the_field_type_and_ignores_unknown_names() {
		var settings = new LocalDataObject.StoreSettings();
		// Each string is converted by the field's type: int, string, float from "0.75" and bool
		// from "True". A value that is not a string is assigned as the same reference, an unknown
		// name is ignored, and an int that cannot be parsed throws FormatException.
		Utils.SetField(settings, "videoAdsRewardDiamonds", "12");
		Utils.SetField(settings, "skuPrefix", "sku");
		Utils.SetField(settings, "noSuchField", "1");
		var pack = new LocalDataObject.StoreSettings.GameCurrency();
		Utils.SetField(pack, "defaultPrice", "0.75");
		var data = new PersistentObjectData();
		Utils.SetField(data, "cameraType", "True");
		var values = new LocalDataObject.PlatformValues { googlePlay = "g" };
		var target = new LocalDataObject();
		Utils.SetField(target, "adMobBanner", values);
		Assert.Equal((12, "sku", 0.75f, true), (settings.videoAdsRewardDiamonds, settings.skuPrefix, pack.defaultPrice, data.cameraType));
		Assert.Same(values, target.adMobBanner);
		Assert.Throws<System.FormatException>(() => Utils.SetField(settings, "videoAdsRewardDiamonds", "many"));
	}

	[Fact]
	public void UtilParking_formats_seconds_and_wraps_angles() {
		// 75.5 s formats as minutes, seconds and hundredths. A negative input puts a minus on each
		// part. Angles wrap into ±180, so 270 becomes -90 and -190 becomes 170. The difference
		// from 10 to 350 is taken the short way across 0°, giving 20.
		Assert.Equal("01:15:50", UtilParking.FormatSeconds(75.5f));
		Assert.Equal("-01:-15:-50", UtilParking.FormatSeconds(-75.5f));
		Assert.Equal(-90f, UtilParking.NormalizeAngleDeg(270f), 3);
		Assert.Equal(170f, UtilParking.NormalizeAngleDeg(-190f), 3);
		Assert.Equal(20f, UtilParking.ShortAngleDifDeg(10f, 350f), 3);
	}

	[Fact]
	public void WebManager_tags_a_partner_build_as_cobrand_and_opens_its_partner_url() {
		Play.start();
		var web = CustomUnitySingletonPersistent<WebManager>.Instance;
		web.cobrand = WebManager.Cobrands.gamesxl;
		// Opening a link prints to the console, so capture collects both clicks. The more-games
		// link is tagged "cobrand|zone", and the partner click opens the partner site.
		string opened = Play.capture(() => {
			web.moreGamesClick("zone");
			web.cobrandClick();
		});
		Assert.Contains("&utm_content=cobrand|zone", opened);
		Assert.Contains("[browser opens] http://www.gamesxl.com/", opened);
	}
}

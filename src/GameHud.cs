/*
 * Drives one play session of a parking level: enabling it resets health, time and state, activates
 * the chosen map and level, and may show an interstitial. Each frame Update runs a small state
 * machine, counts elapsed time, fails on timeout and forwards ticks to the LevelClass, which calls
 * back closeToPark, hitCheckPoint and winGame. Collisions cost hearts and fail at zero. Fail and
 * win clear the base panel, then tween their panel in behind a black screen. Continue handlers
 * restore health and time and return to Game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.Analytics;

public class GameHud : CustomUnitySingleton<GameHud> {
    /// <summary>
    /// Seconds taken off elapsed time when continuing after a crash; a 7 s run goes to 0 instead of
    /// below it.
    /// </summary>
    private const int BONUS_TIME = 10;
	public GameObject hudPanel;
	public GameObject gameContainer;
	public GameObject tutorialPanel;
	public GameObject failPanel;
	public GameObject completePanel;
	public ParkingBar parkingBar;
	public GameObject[] starsObjects;
	public GameObject[] heartObjects;
	public GameObject playerCar;
	public GameObject trailerCar;

	public Text timeLabel;

	public GameObject blackScreen;

	/// <summary>
	/// Index into the fail panels' title arrays: 0 when health runs out, 1 when time runs out.
	/// </summary>
	internal int failReasonIndex;

	/// <summary>
	/// Set from LevelContainer in OnEnable and read every frame by Update and finalStars.
	/// </summary>
	internal LevelClass currentLevel;

	/// <summary>
	/// Seconds spent in Game state, not counting time spent holding a parking spot; compared
	/// against the timeLevel thresholds.
	/// </summary>
	internal float levelTime;

	internal ParkingState currentState;

	internal int health;

    public bool hasGameRestarted = false;
	/// <summary>
	/// Set by continueLevelFromFail and cleared in OnEnable; while set, finalStars cannot return 3.
	/// </summary>
	bool hasGameContinued;

    void OnEnable() {
		//Reactivate the blackscreen to prevent any flashing
		blackScreen.SetActive (true);

		// Hides every child panel before the base panel is chosen, so no panel from an earlier
		// session stays visible.
		for (int i = 0;i < transform.childCount;i++) {
			transform.GetChild(i).gameObject.SetActive(false);			
		}

		CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
		
		CustomUnitySingleton<UserInterface>.Instance.setBasePanel(hudPanel);

		gameContainer.SetActive(true);
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelStart", -1);

		hasGameContinued = false;
		// Full health, zero time and Init state, which holds the timer until the first throttle or
		// reverse input.
		health = DataManager.Instance.maxHealth;
		levelTime = 0;
		currentState = ParkingState.Init;

		// The level is chosen by DataManager's current level index, and its map and level objects
		// are activated before initialize places the vehicles.
		currentLevel = CustomUnitySingleton<LevelContainer>.Instance.currentLevel;

	    CustomUnitySingleton<LevelContainer>.Instance.setActiveMap(currentLevel.mapObject);
		CustomUnitySingleton<LevelContainer>.Instance.setActiveLevel(DataManager.Instance.currentLevelNormal);

		currentLevel.initialize();

		foreach(GameObject go in starsObjects) {
			go.SetActive(false);
		}

		foreach (GameObject go in heartObjects) {
			Utils.playTween(go, false);
		}

	    // When an interstitial is ready, the panel transition is forced to its end before the ad
	    // is shown.
	    if (PersistentLocalSingleton<GlobalAdManager>.Instance.hasInterstitial()) {
	        CustomUnitySingleton<UserInterface>.Instance.transitionPanel.forceEndTransition();
	        PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "garage_to_game", null);
	    }

	    // The black screen raised at the top of OnEnable is dropped only after all the setup above
	    // has run.
	    blackScreen.SetActive (false);
	}

	void OnDisable()
	{
		StopAllCoroutines ();
		if (gameContainer != null)
			gameContainer.SetActive(false);
	}

	public void endTutorial() {
	}

	public void startGame() {
		currentState = ParkingState.Game;

	}

	void Update() {
		// Shows time left against the last threshold: with timeLevel[2] 90 and levelTime 30.5 it
		// reads 00:59:50.
		timeLabel.text = UtilParking.FormatSeconds(currentLevel.timeLevel[2] - levelTime);

		// Star icons follow finalStars live, so stars drop away as thresholds pass during play.
		for (int i = 0; i < starsObjects.Length; i++) {
			starsObjects[i].setVisibleTween(i < finalStars);
		}

		if (currentState == ParkingState.Init) {
			if (CustomUnitySingleton<GameController>.Instance.throttle > 0f || CustomUnitySingleton<GameController>.Instance.reverse > 0f) {
				currentState = ParkingState.Game;
			}
		}

		// Game and Pause follow whether the HUD panel is active; Init and End are untouched by
		// these two checks.
		if (currentState == ParkingState.Game && !CustomUnitySingleton<UserInterface>.Instance.isPanelActive(hudPanel)) {
			currentState = ParkingState.Pause;
		}

		if (currentState == ParkingState.Pause && CustomUnitySingleton<UserInterface>.Instance.isPanelActive(hudPanel)) {
			currentState = ParkingState.Game;
		}

		// The clock stops while a spot is being held; reaching timeLevel[2] fails with reason 1.
		if (currentState == ParkingState.Game && !currentLevel.isParking) {
			levelTime += Time.deltaTime;
			if (levelTime >= currentLevel.timeLevel[2]) {
				setContinueFailPanel(1);
			}
		}

		// A fail earlier in this frame has already set End, so level logic is skipped for it.
		if (currentState == ParkingState.Game) {
			currentLevel.mUpdate();
		}
	}

	/// <summary>
	/// Called each frame by LevelClass on a parking place: value is 0 when fully parked and 1 when
	/// far off; the bar shows 1 - value, appears only while value is below 0.9, and rounds winTime
	/// for the countdown.
	/// </summary>
	public void closeToPark(float value, bool isParking, float winTime) {
		parkingBar.gameObject.SetActive(true);
		parkingBar.gameObject.setActiveTween(value < .9f);
		parkingBar.progressBar.value = 1 - value;
		parkingBar.timerLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("WaitKey") 
			+ " " + Mathf.RoundToInt(winTime);

	}

	/// <summary>
	/// Ends the session as a fail: reason picks the title, the black screen covers the switch, and
	/// once the base panel is cleared a "loose" interstitial is requested and the fail panel tweens
	/// in; the black screen then fades over 0.6 s and is hidden.
	/// </summary>
	public void setContinueFailPanel(int reason) {
		blackScreen.SetActive (true);
		failReasonIndex = reason;
		currentState = ParkingState.End;
		hudPanel.SetActive(false);

        CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, () => {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("loose");
			failPanel.playTween(true, null, delegate(GameObject obj) {
				blackScreen.playTween(false, 0.6f, delegate(GameObject des)
				{
					blackScreen.SetActive(false);
				});
        	});
        });
	}

	/// <summary>
	/// Same fail path without the black screen, and failReasonIndex keeps whatever value it last
	/// had.
	/// </summary>
	public void clickAbandonLevel() {
		currentState = ParkingState.End;
        CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, () => {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("loose");
			failPanel.playTween(true);
        });
	}

	/// <summary>
	/// Spends one diamond to continue; with none left it logs the no-funds event and opens the
	/// store instead.
	/// </summary>
	public void clickContinueFor1() {
		if (DataManager.Instance.persistentObject.diamonds > 0) {
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelContinueWithCurrency", -1);
			DataManager.Instance.persistentObject.diamonds--;
			continueLevelFromFail();
		}
		else {
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelContinueWithCurrency_NoFunds", -1);
			CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
		}
	}

	/// <summary>
	/// continueLevelFromFail runs inside the callback handed to showVideoAds, not directly here.
	/// </summary>
	public void clickContinueForFree() {
		PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(delegate()
		{
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelContinueWithAds", -1);
			continueLevelFromFail();
		}, "video");
	}

	/// <summary>
	/// Time over restarts the clock at 0, other reasons give BONUS_TIME back (25 s becomes 15 s);
	/// health and hearts refill, three stars are ruled out and the HUD is made the base panel
	/// again.
	/// </summary>
	public void continueLevelFromFail() {
		if (failReasonIndex == 1) {    //Time ran out
			levelTime = 0;
		}
		else
        {    //Bought lives or wrecked
		    levelTime = levelTime >= BONUS_TIME ? levelTime - BONUS_TIME : 0;
		}
		health = DataManager.Instance.maxHealth;
		foreach (GameObject go in heartObjects) {
			Utils.playTween(go, false);
		}
		hasGameContinued = true;
		currentState = ParkingState.Game;
		failPanel.playTween(false, null, delegate(GameObject obj) {
			obj.SetActive(false);
		});
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(hudPanel);
	}

	/// <summary>
	/// Sets End, then records the win with finalStars from the current levelTime before swapping to
	/// the complete panel behind the black screen, as the fail path does.
	/// </summary>
	public void winGame() {
		blackScreen.SetActive (true);
		currentState = ParkingState.End;
		hudPanel.SetActive(false);
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelWin", finalStars);
		DataManager.Instance.levelComplete(finalStars);
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, () => {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("win");
			completePanel.playTween(true, null, delegate(GameObject obj) {
				blackScreen.playTween(false, 0.6f, delegate(GameObject des)
				{
					blackScreen.SetActive(false);
				});
			});
        });
	}


	/// <summary>
	/// Toggles the physics pause component on truck and trailer, skipping either one that is not
	/// assigned.
	/// </summary>
	public void freezePosition(bool value) {
		if (playerCar != null) {
			playerCar.GetComponent<EVP.RigidbodyPause>().pause = value;
		}
		if (trailerCar != null) {
			trailerCar.GetComponent<EVP.RigidbodyPause>().pause = value;
		}
	}

    /// <summary>
    /// Hides the parking bar, sets hasGameRestarted and reopens the Game screen, asking for a
    /// "game_restart" interstitial in the completion callback.
    /// </summary>
    public void restartClick() {
		parkingBar.gameObject.SetActive(false);
        hasGameRestarted = true;
		CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Game, null,
			() => PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("game_restart"));
    }

	public void clickContinueFromWin() {
		DataManager.Instance.setNextLevel();
		CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage, null, () => {});
	}
	/// <summary>
	/// Leaves a failed level after a rewarded video: the callback records the level as completed
	/// with one star and returns to the garage.
	/// </summary>
	public void clickContinueFromFail() {
		currentState = ParkingState.End;
		hudPanel.SetActive(false);
		PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(delegate()
		{
			print("Fail ads continue end!!!");
			DataManager.Instance.levelComplete(1);
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.levelEvent("LevelContinueFromLose", 1);
			
			CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage, null, null);
		}, "video");
				
	}

	/// <summary>
	/// Each navigation handler resets state to Init before changing screens; this one opens the
	/// title screen on the level-select panel.
	/// </summary>
	public void levelClick() {
		currentState = ParkingState.Init;
        hasGameRestarted = true;
		CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Titlescreen, CustomUnitySingleton<UserInterface>.Instance.levelSelect, () => {});
	}

	public void menuClick() {
		currentState = ParkingState.Init;
		CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Titlescreen, null,
			() => PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_to_menu"));
	}
	
	public void garageClick() {
		currentState = ParkingState.Init;
		CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage, null, () => {});
	}


    public void resetProgress() {
        DataManager.Instance.resetProgress();
    }

    /// <summary>
    /// Init waits for first input, Game and Pause follow the HUD panel, End stops the timer and
    /// level logic after a win or fail.
    /// </summary>
    public enum ParkingState { Pause, Init, Game, End };

    public void hitCheckPoint() {
    }

	/// <summary>
	/// Stars from elapsed time: with thresholds 30 and 60, 25 s gives 3 (or 2 after a continue), 45
	/// s gives 2 and 70 s gives 1.
	/// </summary>
	public int finalStars {
		get {
			if (levelTime < currentLevel.timeLevel[0] && !hasGameContinued) {
				return 3;
			}
			if (levelTime < currentLevel.timeLevel[1]) {
				return 2;
			}
			return 1;
		}
	}

    /// <summary>
    /// Each hit spends a heart from the highest index down, playing its tween and deactivating it
    /// when done; reaching zero fails with reason 0, and hits at zero health do nothing.
    /// </summary>
    public void onPlayerCollision() {
		if (health > 0) {
			health--;
			heartObjects[health].playTween(true, null, delegate(GameObject o) {
				o.SetActive(false);
			});
			if (health == 0) {
				setContinueFailPanel(0);
			}
		}
    }
}

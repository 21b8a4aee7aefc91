/*
 * Runs one gameplay level from scene start to exit: setup, tutorial hand-off, the timed points
 * challenge, pausing and resuming, level and door unlocking, shop access and social sharing. Start
 * configures state and schedules actualSceneInitialized after a quality-dependent delay. That
 * method then either starts an opening interaction or schedules actualGameStart, which begins play
 * and, if the game state flags a time challenge, runs the countdown. From there control goes
 * Countdown, startTimeChallenge, the once-a-second countTime timer, and finally endTimeChallenge.
 * Pausing sets Time.timeScale to a tiny value and GameState.pausedGame, which resumeGame and
 * actualGameResume undo, so every pause path must be paired with one of those or a level load.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// Also implements SocialControllerInterface: Start registers this object with SocialControllerPro,
/// which then calls back authorizationFailed, postSuccess, postCanceled and postFailed.
/// </summary>
public class GameflowController : GameflowControllersBase, SocialControllerInterface {
	
	// === public elements ===
	public ObjectInitializer initializer;
	public MovementController moveController;
	public GameObject playerObject;
	
	public NPCController npcController;
	public GameGUIController guiController;
	public InteractionController interController;
	
	public TimeChallengeActivator[] timeChallengeActivators;
	
	public DoorController doorController;
	
	public GameplayResources resourcesController;
	
	public delegate void OnLevelSet();
	/// <summary>
	/// Raised once at the very end of Start, after scene initialization has been scheduled and
	/// activators set up, and only when something has subscribed.
	/// </summary>
	public event OnLevelSet onLevelSet;
	
	// === private elements ===
	
	// === TIME CHALLENGE ELEMENTS ===
	private string TIME_CHALLENGE_START_STRING = "出发！";
	/// <summary>
	/// Length of a challenge in seconds; currentTime is reset to it before each run, so 120 first
	/// displays as "02:00".
	/// </summary>
	private static float TIME_CHALLENGE_DURATION = 120;  // in seconds 120

	/// <summary>
	/// Replaced in Start by localized text; this default is only seen if Start has not run.
	/// </summary>
	private string TIME_CHALLENGE_POPUP_TEXT = " Score as many points as possible in 2 minutes";
	private string TIME_CHALLENGE_POPUP_TEXT_SHORT = "Start Time Challenge?";
	
	/// <summary>
	/// Number of countdown steps before a challenge; with 3, Countdown shows 3, 2 and 1 before
	/// starting.
	/// </summary>
	private static int TIME_CHALLENGE_COUNTDOWN_CNT = 3;
	/// <summary>
	/// Seconds left in the running challenge, decremented by one on each countTime call.
	/// </summary>
	private float currentTime = TIME_CHALLENGE_DURATION;
	private int currentCountdown = TIME_CHALLENGE_COUNTDOWN_CNT;
	
	// === END TIME CHALLENGE ELEMENTS ===
	private float startTime;
	
	// tutorial
	private bool isFirstLaunch;
	/// <summary>
	/// Optional; every use checks it for null.
	/// </summary>
	public MusicPlayer musicPlayer;

	/// <summary>
	/// Both delays are overwritten in Start and again by invokeInitializationSaved and
	/// invokeGameStart before they matter.
	/// </summary>
	private float timeToInitializeGame = 1;
	private float timeToStartGameForCoroutine = 1;

	/// <summary>
	/// Set when endTimeChallenge shows the rate popup; resumeGame clears it and records that the
	/// rater was shown, so the display is saved only once the player moves on.
	/// </summary>
	private bool ratemeAvailable;

	// === PUBLIC METHODS ===
	
	private void Start() {
		
		// Time scale and audio pause are global and survive scene loads, while several paths here
		// leave time nearly frozen, so the level starts by restoring normal speed and sound.
		Time.timeScale = 1;
		ratemeAvailable = false;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		
		// === tutorial ===
		this.timeToInitializeGame = 1;
		
		// A first launch keeps the map doors closed and hands this controller to the tutorial;
		// later launches open the doors and switch the tutorial off.
		this.isFirstLaunch = PrefsKeysMain.getFirstLaunch();
		if (this.isFirstLaunch) {
			if (TutorialSingleton.Instance != null) {
				TutorialSingleton.Instance.setGameFlowController(this);
			}
			doorController.setMapDoorsEnabled(false);
		} else {
			doorController.setMapDoorsEnabled(true);
			if (TutorialSingleton.Instance != null) {
				TutorialSingleton.Instance.disableTutorial();
			}
		}
		
		// Level statistics start before the game state, so the time counted later by
		// start/stopCountingTime belongs to this level.
		LevelStatsManager.Instance.startLevelStats();
		
		TIME_CHALLENGE_START_STRING = "出发！";
		// Popup texts are localized at runtime, replacing the field defaults.
		TIME_CHALLENGE_POPUP_TEXT =  Localization.Get("time challenge description");
		TIME_CHALLENGE_POPUP_TEXT_SHORT =  Localization.Get("start time challenge");
		
		// set game state
		GameState.Instance.StartState(PrefsKeys.getTimeChallengeActiv());
		// initialize this scene
		initializer.initializeScene(this);
		
		timeToStartGameForCoroutine = 1;
		timeToInitializeGame = 1;
		
		// Scene initialization is deferred by a quality-dependent delay; actualSceneInitialized
		// continues the startup chain when it fires.
		invokeInitializationSaved(QualityController.Instance.getTimeToLaunchGame());
		
		// turn off movement options
		moveController.endMove(Vector2.zero);
		
		// === Resources Controller ===
		GameplayResources.Instance.LoadFromPrefs();
		// Saved currency is loaded first so the HUD shows the stored gold and gems.
		guiController.setResources(GameplayResources.Instance.Gold, GameplayResources.Instance.Gems);
		
		// === time challenge ===
		if (timeChallengeActivators.Length > 0) {
			// Activators are offered only when no challenge is already running; a level loaded
			// with the challenge flag set disables them so the challenge cannot be started twice.
			if (!GameState.Instance.timeChallenge) {
				for (int i = 0; i < timeChallengeActivators.Length; i++) {
					timeChallengeActivators[i].activate(this);
				}
			} else {
				for (int i = 0; i < timeChallengeActivators.Length; i++) {
					timeChallengeActivators[i].desactivate();
				}
			}
		}
		// === end time challenge ===
		
		// hud off
		guiController.hideHud();
		
		// Hands the GUI's replay view to the recording controller so recordings can be shown in
		// this scene.
		EveryplayController.Instance.setReplayer(this.guiController.replayer);

		SocialControllerPro.Instance.setReceiver(this);
		
		// Null check avoids invoking an event that has no subscribers.
		if (this.onLevelSet != null) {
			this.onLevelSet();
		}
	}
	
	/// <summary>
	/// Passes the spawned player to every subsystem that tracks it; the interaction and NPC
	/// controllers are optional and skipped when unassigned.
	/// </summary>
	public void setPlayerObject(GameObject go) {
		playerObject = go;
		moveController.setPlayerObject(playerObject);
		if (this.interController != null) {
			this.interController.setPlayer(playerObject);
		}
		if (this.npcController != null) {
			this.npcController.setPlayerObject(playerObject.transform);
		}
	}
	
	// === time challenge methods ===
	public void startTimer() {
		// First tick after 1 second, then every second. InvokeRepeating runs on scaled time, so a
		// near-zero timeScale while paused effectively stops the clock too.
		InvokeRepeating("countTime",1,1);
	}
	
	/// <summary>
	/// One challenge second: decrements currentTime, updates the HUD timer and ends the challenge
	/// when it reaches zero.
	/// </summary>
	private void countTime() {
		currentTime--;
		if (currentTime < 10) {
			// Under 10 seconds the colour alternates: white on even values of 4 or more, red
			// otherwise. For example 9 is red, 8 white, 5 red, and 3, 2, 1 and 0 are all red.
			guiController.updateTimer(formatTime(currentTime), (((currentTime % 2) != 1) && (currentTime >= 4)) ? Color.white : Color.red);
			if (currentTime <= 3 && currentTime > 0) {
				// The clock sound plays only on the last three seconds, 3 to 1.
				SoundManager.PlaySFX("clock_loop");	
			}
		} else {
			guiController.updateTimer(formatTime(currentTime), Color.white);
		}
		// Also catches a value already below zero, so the challenge ends even if the count skips
		// past zero.
		if (currentTime <= 0) {
			SoundManager.PlaySFX("gentle_end");
			TimeOver();	
		}
			
	}
	
	/// <summary>
	/// Formats seconds as mm:ss with whole-minute and whole-second parts; 125 gives min 2,
	/// remainder 5, so "02:05", and 9.7 gives "00:09".
	/// </summary>
	private static string formatTime( float time ){
    	int min = (int)(time / 60);   
    	time -= min*60;
    	int sec = (int)(time);
        return min.ToString("00")+":"+sec.ToString("00");
	}
	
	public void TimeOver() {
		endTimeChallenge();
	}
	
	/// <summary>
	/// Finishes a challenge: stops the timer, computes and stores the score, stars, record and
	/// currency, reports analytics, freezes time and shows the record screen. Rewards are taken
	/// from the stored record before a new record overwrites it.
	/// </summary>
	public void endTimeChallenge() {
		CancelInvoke("countTime");
		doorController.setMapDoorsEnabled(true);
		
		// get score data
		TimeChallengeData data = PointController.Instance.saveAndGetTimeChallengeFinishedData();
		
		// rewards
		List<RewardData> rewards = Levels.Instance.getRewardsFromScore(Levels.Instance.getActiveLevelData().levelPrefs.record, data.score, Levels.Instance.getActiveLevel());
		
		// Character name for analytics; an out-of-range selection index leaves it as "unknown".
		int catType = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Cat, 0);
		string catNname = "unknown";
		string currentLevel = Levels.Instance.getActiveLevel().makeString();
		if (catType >= 0 && catType < MainCharacters.Instance.characters.Count) {
			catNname = MainCharacters.Instance.characters[catType].displayName;
		}
		
		AnalyticsController.reportScore(currentLevel, data.score, catNname, false);
		
		// reports
		Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished += 1;
		AnalyticsController.reportTimeChallenge(currentLevel, true, 1);

		// Reports each star threshold crossed for the first time; going from 0 to 2 stars sends
		// reports for 1 and for 2.
		if (data.starsReceived >= 1 && data.previousStarsReceived < 1) {
			AnalyticsController.reportStarsAchieved(currentLevel, 1, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}
		if (data.starsReceived >= 2 && data.previousStarsReceived < 2) {
			AnalyticsController.reportStarsAchieved(currentLevel, 2, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}
		if (data.starsReceived == 3 && data.previousStarsReceived < 3) {
			AnalyticsController.reportStarsAchieved(currentLevel, 3, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}
		
		// check for points record
		if (data.recordAchieved) {
			AnalyticsController.reportScore(Levels.Instance.getActiveLevel().makeString(), data.score, catNname, true);
			GCController.Instance.reportScore(LeaderboardIDMaker.getLeaderboardIdForLevel(Levels.Instance.getActiveLevel()), data.score);
			
			Levels.Instance.getActiveLevelData().levelPrefs.record = data.score;
			PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Record, data.score);
			
			Levels.Instance.getActiveLevelData().levelPrefs.stars = data.starsReceived;
			PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Stars, data.starsReceived);
			
		}
		
		// add currency
		resourcesController.addGems(data.gemsReceived1Star + data.gemsReceived2Star + data.gemsReceived3Star, false);
		resourcesController.addGold(data.goldReceivedForStars);
		
		PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		Levels.Instance.openLevelsByRequirements();
		LevelStatsManager.Instance.stopCountingTimeAndSave();
		
		// timeChallengeFinished keeps pauseTime from acting and tells the resume paths to hide the
		// record screen and re-arm the activators.
		GameState.Instance.timeChallenge = false;
		GameState.Instance.timeChallengeFinished = true;
		
		AnalyticsController.reportScoreAdvanced(currentLevel, data.score, catNname, data.recordAchieved, data.previousRecord, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		
		guiController.hideHud();
		// Near-zero time freezes play behind the record screen; actualGameResume or a level load
		// restores it.
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;
		SocialRewardController.socialRewardData socialRewardData = SocialRewardController.getReward();
		// The record screen also shows a social sharing reward when one is available.
		if (socialRewardData != null) {
			guiController.setRecordData(data.score, Levels.Instance.getActiveLevelData().pointsOneStar, Levels.Instance.getActiveLevelData().pointsTwoStar, Levels.Instance.getActiveLevelData().pointsThreeStar, data.goldReceivedForStars, data.gemsReceived1Star, data.gemsReceived2Star, data.gemsReceived3Star, data.previousRecord, data.previousStarsReceived, data.recordAchieved, true, socialRewardData.RewardInGold, socialRewardData.RewardValue);
		}
		else {
			guiController.setRecordData(data.score, Levels.Instance.getActiveLevelData().pointsOneStar, Levels.Instance.getActiveLevelData().pointsTwoStar, Levels.Instance.getActiveLevelData().pointsThreeStar, data.goldReceivedForStars, data.gemsReceived1Star, data.gemsReceived2Star, data.gemsReceived3Star, data.previousRecord, data.previousStarsReceived, data.recordAchieved, false, false, 0);
		}
		
		if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished()) {
			Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
			Everyplay.SetMetadata("score", data.score);
		}
		
		
		// ============== general stats ====================
		GeneralStatsCounter.Instance.addTimeChallengesFinished(1);
		GeneralStatsCounter.Instance.addTotalPointsTimeChallenge(data.score);
		
		guiController.showRecord(true);
		
		// The rate popup is offered only when the rater controller allows it for this result;
		// ratemeAvailable remembers that it was shown.
		if (RaterController.shouldAskForRater(data.recordAchieved, data.starsReceived)) {
			showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, "", PopupInfo.infoPopupPictureType.RateOurGame, 2, false, PopupCallbackManager.ratemeYesClicked);
			ratemeAvailable = true;
		} else {
			ratemeAvailable = false;
		}
		
		TimeToUpgradeController.checkConditions(resourcesController.Gold);
		
		// === GIVING THE REWARDS ===
		if (rewards != null && rewards.Count > 0) {
			foreach (RewardData reward in rewards) {
				resourcesController.addReward(reward);
			}
		}
		
	}
	
	// === end time challenge methods ===
	
	public void togglePause() {
		// Chooses by GameState.pausedGame, so the flag must match the real pause state.
		if (GameState.Instance.pausedGame) {
			resumeGame();
		} else {
			pauseGame();	
		}
	}
	
	/// <summary>
	/// The pause popup and special ad event appear only when pauseTime actually paused.
	/// </summary>
	public void pauseGame() {
		if (pauseTime()) {
			hideHud();
			guiController.showPausePopup(true);
			InHouseAdDisplaySettings.Instance.enableSpecialEvent("PAUSE");
		}
	}
	
	/// <summary>
	/// Freezes play and stops stats time and recording. It returns false and does nothing during
	/// the challenge countdown or on the finished-challenge screen, because those already control
	/// time themselves.
	/// </summary>
	private bool pauseTime() {
		if (GameState.Instance.timeChallengeStarting || GameState.Instance.timeChallengeFinished) {
			return false;
		}
		TimeToUpgradeController.checkConditions(0);
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;
		
		// Records level name and current points as recording metadata before the recording pauses.
		if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished()) {
			Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
			Everyplay.SetMetadata("score", PointController.Instance.Points);
		}
		
		EveryplayController.Instance.pauseRecording();
		LevelStatsManager.Instance.stopCountingTimeAndSave();
		
		return true;
	}
	
	private void hideHud() {
		guiController.hideHud();
		guiController.showDoorInteractionButton(false);
	}
	
	/// <summary>
	/// Handles a resume request by closing whatever overlay is on top; only when nothing else is
	/// pending does play resume through actualGameResume. It ignores requests during the challenge
	/// countdown.
	/// </summary>
	public void resumeGame() {
		
		if (GameState.Instance.timeChallengeStarting) {
			return;
		}
		
		InHouseAdDisplaySettings.Instance.disableSpecialEvent();
		
		if (ratemeAvailable) {
			ratemeAvailable = false;
			RaterController.saveRaterDisplayed();
		}
		
		StaticHelpers.Log("gameflow.resumeGame calls resume recording");
		
		// A visible social popup is closed first, and the game stays paused.
		if (guiController.isSocialPopupVisible()) {
			guiController.hideSocialPopup();
			return;
		}
		
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		guiController.replayer.hideReplayer();
		
		
		EveryplayController.Instance.resumeRecording();
		
		// Closing the shop retries a pending door unlock: if a door popup led here and the player
		// now has enough gems, goldCost, read from the level's gems, is spent and the level
		// unlocked before play resumes.
		if (guiController.isShopVissible()) {
			guiController.showInappPanel(false);
			
			if (doorController.PopupWasDisplayed && doorController.goToLevelData != null) {
				int goldCost = doorController.goToLevelData.gems;
				if (resourcesController.Gems >= goldCost) {
					resourcesController.addGems(-goldCost);
					moveController.removeBoostMovementStats();
					LevelUnlockController.unlockLevel(goldCost, doorController.goToLevelData.levelParams);
				}
			}
			
			actualGameResume();
			return;
		}
		
		// When another queued popup is shown, play stays paused. If it replaces the
		// finished-challenge screen, the record is hidden and activators are re-armed after 3
		// seconds.
		if (guiController.showPopupInQueue()) {
			if (GameState.Instance.timeChallengeFinished) {
				GameState.Instance.timeChallengeFinished = false;
				guiController.showRecord(false);
				guiController.hideDoorInteractionPopup();
				reactivateTimeChallengeActivator(3);
				return;
			}
			guiController.showPausePopup(false);
			return;
		}
		
		if (guiController.isSocialPopupVisible()) {
			guiController.hideSocialPopup();
			return;
		}
		
		actualGameResume();
		
	}
	
	/// <summary>
	/// Restores normal time, audio, HUD and recording. Then it may pause again straight away for
	/// the upgrade popup once the gold check says it should appear.
	/// </summary>
	private void actualGameResume() {
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		StaticHelpers.Log("gameflow.actualGameResume calls resume recording");
		
		guiController.replayer.hideReplayer();
		EveryplayController.Instance.resumeRecording();
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Time.timeScale = 1;
		guiController.showHud(!GameState.Instance.cinematicAcive, GameState.Instance.timeChallenge, this.interController.InteractionButtonVisible, true);
		GameState.Instance.pausedGame = false;
		LevelStatsManager.Instance.startCountingTime();
		guiController.hideDoorInteractionPopup();
		
		// Shows the door button again if the player was at a door whose target level data exists.
		if (doorController.PopupWasDisplayed && doorController.GoToLevelData != null || doorController.ButtonWasDisplayed && doorController.GoToLevelData != null) {
			guiController.showDoorInteractionButton(true);
		}
		
		// Leaving the finished-challenge screen re-arms the challenge activators after 3 seconds.
		if (GameState.Instance.timeChallengeFinished) {
			GameState.Instance.timeChallengeFinished = false;
			guiController.showRecord(false);
			reactivateTimeChallengeActivator(3);
		} else {
			guiController.showPausePopup(false);
		}
		
		TimeToUpgradeController.checkConditions(GameplayResources.Instance.Gold);
		// Marked as shown before pausing so the popup is not offered again.
		if (TimeToUpgradeController.shouldAppear()) {
			PrefsKeys.setTimeToUpgradeShown(true);
			pauseTime();
			hideHud();
			guiController.showUpgradeCharacterPopup();
		}
	}
	
	/// <summary>
	/// Invoke uses scaled time, which Start has set to 1, so the delay runs in game seconds.
	/// </summary>
	public void invokeInitializationSaved(float timeToInitialize) {
		timeToInitializeGame = timeToInitialize;
		startTime = Time.realtimeSinceStartup;
		Invoke("actualSceneInitialized", timeToInitialize);
	}
	
	public void invokeGameStart(float timeToStartGame) {
		timeToStartGameForCoroutine = timeToStartGame;
		Invoke("actualGameStart", timeToStartGameForCoroutine);
	}
	
	/// <summary>
	/// With a tutorial instance on a first launch, time is frozen and the tutorial advances.
	/// Without a tutorial instance, play begins: first launch is cleared, the timer is reset, the
	/// HUD shown, boost charged, recording started, and a flagged time challenge starts its
	/// countdown.
	/// </summary>
	public void actualGameStart() {
		Debug.Log("dev--GameflowController--actualGameStart");
		if (TutorialSingleton.Instance != null) {
			if (this.isFirstLaunch) {
				if (TutorialSingleton.Instance != null) {
					Time.timeScale = 0.0000001f;
					TutorialSingleton.Instance.nextState();
				}
			}
		} else {
			Time.timeScale = 1;
			PrefsKeysMain.setFirstLaunch(false);
			
			MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
			
			currentTime = TIME_CHALLENGE_DURATION;
			guiController.updateTimer(formatTime(currentTime), Color.white);
			
			// boost
			guiController.disableBoostButton();
			
			// hud on
			guiController.showHud(true, GameState.Instance.timeChallenge, false, true);
			// HUD points start at zero for the new run.
			guiController.updatePoints(0);
			
			LevelStatsManager.Instance.startCountingTime();
			
			// boost initial
			BoostController.Instance.setCharge(1);
			EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
			
			// time challenge start
			if ((GameState.Instance.timeChallenge) && (timeChallengeActivators.Length > 0)) {
				startTimeChallengeCount();
			}
			// === end time challenge === 
		}
	}
	
	/// <summary>
	/// Second startup step, run after the delay from Start: music (if enabled), loading screen off,
	/// scene marked initialized and cinematic active. An opening interaction of type start runs if
	/// present; otherwise the game starts after 2 seconds.
	/// </summary>
	private void actualSceneInitialized() {
		Debug.Log("GameflowController.actualSceneInitialized Coroutine");
		if (PrefsKeysMain.getMusicVolume(0) > 0) {
			if (this.musicPlayer != null) {
				this.musicPlayer.playMusic();
			}
		}
		guiController.hideMainLoading();
		MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
		GameState.Instance.initializedScene = true;
		GameState.Instance.cinematicAcive = true;
		if (this.interController.activeInteraction != null) {
			if (this.interController.activeInteraction.type == InteractionController.InteractionType.start) {
				this.interController.startActiveInteraction();
			} else {
				invokeGameStart(2);
			}
		} else {
			invokeGameStart(2);
		}
		MoveState.Instance.isMoving = true;
	}
	
	/// <summary>
	/// Entering an activator area asks whether to start a challenge. Before any challenge has been
	/// started, play pauses and a full explanation popup appears; later, a short tip is enough.
	/// Both lead to the same callback with this controller as the argument.
	/// </summary>
	public void timeChallengeActivatorEntered() {
		object[] args = new object[] { this };
		
		if (PrefsKeys.getTimeChallengesStarted(0) == 0) {
			Time.timeScale = 0.0000001f;
			GameState.Instance.pausedGame = true;
			guiController.hideHud();
			guiController.setInfoData(PopupInfo.infoPopupCloseType.Ok, TIME_CHALLENGE_POPUP_TEXT, PopupInfo.infoPopupPictureType.FirstTimeChallenge, 5, false, PopupCallbackManager.startTimeChallenge, args);
			guiController.showInfoPopup(true);
		} else {
			guiController.showTip(true, false, TIME_CHALLENGE_POPUP_TEXT_SHORT, 0, PopupCallbackManager.startTimeChallenge, args);
		}
	}
	
	public void timeChallengeActivatorLeft() {
		guiController.hideTip();
	}
	
	/// <summary>
	/// Freezes play, marks the challenge as starting so pause and resume requests are ignored,
	/// disables activators and runs the visible countdown.
	/// </summary>
	public void startTimeChallengeCount() {
		
		if (LoadingController.Instance != null) {
			LoadingController.Instance.hideLoadingForce();
		}
		EveryplayController.Instance.restartRecording(); // if recording has been stopped, start it again
		GeneralStatsCounter.Instance.addTimeChallengesStarted(1);
		currentCountdown = TIME_CHALLENGE_COUNTDOWN_CNT;
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;
		GameState.Instance.timeChallengeStarting = true;
        for (int i = 0; i < timeChallengeActivators.Length; i++) {
            timeChallengeActivators[i].desactivate();
        }
		if (currentCountdown >= 0) {
			StartCoroutine(Countdown());
		} else {
			startTimeChallenge();	
		}
	}
	
	/// <summary>
	/// Delayed by scaled time, so the activators stay off until play has run for the given seconds.
	/// </summary>
	public void reactivateTimeChallengeActivator(float timeToActivate) {
		Invoke("reactivateTC", timeToActivate);
	}
	
	public void reactivateTC() {
		for (int i = 0; i < timeChallengeActivators.Length; i++) {
            timeChallengeActivators[i].activate(this);
        }
	}
	
	/// <summary>
	/// Unfreezes play and starts the challenge: flags, timer reset to full duration, HUD with
	/// timer, per-level start count saved and reported, and point tracking for the run created.
	/// </summary>
	public void startTimeChallenge() {
		guiController.showCountDown(TIME_CHALLENGE_START_STRING);
		guiController.hideBigLabel();
		
		Time.timeScale = 1;
		GameState.Instance.pausedGame = false;
		GameState.Instance.timeChallenge = true;
		GameState.Instance.timeChallengeStarting = false;
		currentTime = TIME_CHALLENGE_DURATION;
		guiController.updateTimer(formatTime(currentTime), Color.white);
		startTimer();
		guiController.showHud(true, true, this.interController.InteractionButtonVisible, true);
		
		Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesStarted += 1;
		PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeStarted, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesStarted);
		AnalyticsController.reportTimeChallenge(Levels.Instance.getActiveLevel().makeString(), false, 1);
		
		PointController.Instance.createActiveTimeChallengeData();
	}
	
	/// <summary>
	/// Shows one countdown number, waits one real second, then recurses or starts the challenge.
	/// Real time is needed because time is nearly frozen during the countdown. With a count of 3 it
	/// shows 3, 2, 1, and after the third wait the count reaches 0 and the challenge begins.
	/// </summary>
	IEnumerator Countdown() {
		guiController.showCountDown(currentCountdown.ToString());
		SoundManager.PlaySFX("beep_one", false, 0, 0.25f);
		float waitUntil = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < waitUntil) {
			yield return 0;
		}

		currentCountdown -= 1;

		if (currentCountdown <= 0) {
			SoundManager.PlaySFX("beep_end", false, 0, 0.15f);
			startTimeChallenge();
			// The start text stays for one second of game time, then is cleared.
			Invoke("sendEmptyStringsAfterCountdown", 1f);
			
		} else {
			StartCoroutine(Countdown());
		}

	}
	
	private void sendEmptyStringsAfterCountdown() {
		guiController.showCountDown(string.Empty);
	}
	
	public void toggleInteraction() {
		if (interController.InteractionActive) {
			interController.stopActiveInteraction();
		} else {
			interController.startActiveInteraction();
		}
	}
	
	
	/// <summary>
	/// Sets the popup data, then pauses. The HUD is hidden only if pausing succeeded and the queue
	/// displayed a popup. When pauseTime refuses, during a countdown or the finished screen, the
	/// data is set but nothing else happens here.
	/// </summary>
	public void showInfoPopup(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params System.Object[] args) {
		guiController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);
		if (pauseTime()) {
			if (guiController.showPopupInQueue()) {
				hideHud();
			}
		}
	}
	
	public void restartLevel() {
		
		// A paused restart during a challenge reloads the level with a challenge starting
		// automatically; otherwise it is a plain reload.
		if (GameState.Instance.timeChallenge && GameState.Instance.pausedGame) {
			restartTimeChallenge();
			return;
		}
		
		openLevel(Levels.Instance.getActiveLevel());
	}
	
	public void restartTimeChallenge() {
		
		openLevel(Levels.Instance.getActiveLevel(), true);
	}
	
	/// <summary>
	/// With enough gems, spends them and unlocks the level. Otherwise it opens the shop, and
	/// closing it goes through resumeGame, which retries the unlock for the door's level.
	/// </summary>
	public void unlockLevel(int gemCost, LevelParams levelToUnlock) {
		
		if (resourcesController.Gems >= gemCost) {
			resourcesController.addGems(-gemCost);
			moveController.removeBoostMovementStats();
			LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
		} else {
			guiController.showInappPanel(true);
			guiController.hideDoorInteractionPopup();
		}
		
	}
	
	/// <summary>
	/// When the required level is unlocked, offers to go there and do its challenge. Otherwise it
	/// follows the unlock requirements back to the nearest unlocked level.
	/// </summary>
	public void getTimeChallengeForThisLevel(LevelParams levelRequired) {
		
		if (Levels.Instance.getLevelPrefs(levelRequired).unlocked) {
			guiController.hideDoorInteractionPopup();
			object[] args = new object[] { levelRequired, this };
			
			LevelData ld = Levels.Instance.getLevelData(levelRequired);
			string levelName = string.Empty;
			if (ld != null) {
				levelName = ChinesizationName(ld.displayName);
			}
			
			showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + levelName + ". \n" + Localization.Get("would you like to go there"), PopupInfo.infoPopupPictureType.None, 50, false, PopupCallbackManager.openLevelWithTimeChallenge, args);
		} else {
			findTimeChallengeForThisLevel(levelRequired, 9);
		}
	}

	/// <summary>
	/// Follows the chain of unlock requirements one level per call until an unlocked level is
	/// found, then offers to open it. Starting from 9, calls with 9 down to 0 each look one step
	/// back, so at most 10 levels are checked, and nothing is shown if none is unlocked.
	/// </summary>
	private void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions) {
		
		if (maxRecursions >= 0) {
			
			LevelUnlockRequirments levelRequirement;
			Levels.Instance.findUnlockRequirements(levelRequired, out levelRequirement);
			
			if (Levels.Instance.getLevelPrefs(levelRequirement.level).unlocked) {
				guiController.hideDoorInteractionPopup();
				object[] args = new object[] { levelRequirement.level, this };
				
				LevelData ld = Levels.Instance.getLevelData(levelRequirement.level);
				string levelName = string.Empty;
				if (ld != null) {
					levelName = ChinesizationName(ld.displayName);
				}
				
				showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + levelName + ". \n" + Localization.Get("would you like to go there"), PopupInfo.infoPopupPictureType.None, 50, false, PopupCallbackManager.openLevelWithTimeChallenge, args);				
				maxRecursions = 0;
			} else {
				maxRecursions -= 1;
				findTimeChallengeForThisLevel(levelRequirement.level, maxRecursions);
			}
		}
	}
	
	/// <summary>
	/// An unlocked target opens directly, except during a challenge, where the player must first
	/// confirm aborting it. A locked target shows the unlock popup instead.
	/// </summary>
	public void openDoors() {
		if (doorController.GoToLevelData.levelPrefs.unlocked) {
			if (GameState.Instance.timeChallenge) {
				if (pauseTime()) {
					hideHud();
					object[] args = new object[] { this };
					showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge, 100, false, PopupCallbackManager.doorAbortTimeChallenge, args);
				}
			} else {
				openDoorLevel();
			}
		} else {
			doorController.showUnlockPopup(doorController.activeDoors.levelToOpen);
			guiController.showDoorInteractionButton(false);
		}
	}
	
	public void openDoorLevel() {

		openLevel(doorController.activeDoors.levelToOpen);
	}
	
	/// <summary>
	/// Stops music, recording and boost effects, and sets time back to normal before loading,
	/// because time scale persists into the next scene.
	/// </summary>
	public void openLevel(LevelParams levelToOpen, bool autoTimeChallenge = false) {
		stopMusic();
		finishRecording();
		moveController.removeBoostMovementStats();
        guiController.replayer.stopStopCoroutine();
        guiController.replayer.stopShowFrameCoroutine();
		EveryplayController.Instance.stopRecording();
		Time.timeScale = 1;
		Levels.Instance.loadLevel(levelToOpen, true, autoTimeChallenge);
	}
	
	public void FBPressed() {
		AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);
		// The posted text adds the last challenge score to the localized prefix.
		SocialControllerPro.Instance.postFBScreenShot(GlobalURLs.getGameLinkWithPlatform(), Localization.Get("facebook score") + SocialControllerPro.Instance.getLastTimeChallengePoints(), Localization.Get("facebook description"), GlobalURLs.RECORD_SCREEN_LINK, true);
	}

	public void TWPressed() {
		AnalyticsController.reportTwitterShareClicked(Application.loadedLevelName);
		SocialControllerPro.Instance.postTWScreenShot(GlobalURLs.getGameLinkWithPlatform(), Localization.Get("twitter title"), Localization.Get("twitter description"));
	}
	
	public void authorizationFailed() {
		guiController.showSocialPopup(Localization.Get("authorization failed"), false, true);
	}
	
	/// <summary>
	/// Grants any current share reward and shows it; with no reward, only the share success is
	/// reported and no popup appears.
	/// </summary>
	public void postSuccess() {
		SocialRewardController.socialRewardData socialRewardData = SocialRewardController.grantCurrentReward();
		AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
		if (socialRewardData != null) {
			AnalyticsController.reportFacebookShareRewarded(Application.loadedLevelName);
			guiController.showSocialPopup(Localization.Get("congratulations"), false, true, socialRewardData.RewardValue, socialRewardData.RewardInGold);
			guiController.hideRewardPopup();
		}
	}
	
	public void postCanceled() {
		guiController.showSocialPopup(Localization.Get("post not send"), true, false);
	}
	
	public void postFailed() {
		guiController.showSocialPopup(Localization.Get("post not send"), false, true);
	}
	
	/// <summary>
	/// During a challenge, the abort confirmation is only queued with setInfoData, and resumeGame,
	/// through its showPopupInQueue check, follows it; outside a challenge it exits straight away.
	/// </summary>
	public void exitToMenu() {
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
        EveryplayController.Instance.stopRecording();
		if (GameState.Instance.timeChallenge) {
			object[] args = new object[] { this };
			guiController.setInfoData(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge, 100, false, PopupCallbackManager.abortTimeChallenge, args);
			resumeGame();
		} else {
			actualExitToMenu();
		}
	}
	
	/// <summary>
	/// Time is reset before loading the menu scene so it does not start frozen.
	/// </summary>
	public void actualExitToMenu() {
		EveryplayController.Instance.stopRecording();
		Time.timeScale = 1;
		UnityEngine.Application.LoadLevel(SceneManager.catCustomization);
		finishRecording();
		stopMusic();
	}
	
	/// <summary>
	/// Shop opening waits on an internet check that calls methods on this object by name:
	/// openShopGUI on success and resumeGame otherwise, so those names must stay in step.
	/// </summary>
	public void openShop() {
		if (pauseTime()) {
			guiController.hideHud();
			InAppController.checkInternetConnectionWithInit(base.gameObject, "openShopGUI", "resumeGame", 0, "resumeGame");
		}
	}
	
	public void openShopGUI() {
		guiController.showInappPanel(true);
	}

	public void playRecording() {
		AnalyticsController.reportEveryplayReplayClicked(Application.loadedLevelName);
		EveryplayController.Instance.tryToPlayLastRecording();
	}

	public void finishRecording() {
		EveryplayController.Instance.removeRecording();
	}
	
	public void stopMusic() {
		if (this.musicPlayer != null) {
			this.musicPlayer.stopMusic();
		}
	}
	
	/// <summary>
	/// Replaces five exact level display names with fixed localized strings for the level-chain
	/// popups; any other name is returned unchanged.
	/// </summary>
	private string ChinesizationName(string levelname) {
		if ( levelname.Equals("Farm 1")) {
			levelname = "农场 1";
		}
		else if (levelname.Equals("Farm 2")) {
			levelname = "农场 2";
		}
		else if (levelname.Equals("Warehouse")) {
			levelname = "仓库";
		}
		else if (levelname.Equals("Crossroads")) {
			levelname = "十字路口";
		}
		else if (levelname.Equals("Forest")) {
			levelname = "森林";
		}
		
		return levelname;
	}
	
}

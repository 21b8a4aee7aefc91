/*
 * Exercises a house level end to end. Each test launches the game, drives it with command strings
 * passed to Run (input axes, key and button presses, frame counts, waits, scene loads and
 * messages), then checks the loaded scene, GameObjects found by hierarchy path, the player's
 * position and saved preferences. StartLevel and WalkToTheNextDoor are shared openings. The door
 * tests depend on WalkToTheNextDoor leaving the player where the GUI/Door control appears.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	void StartLevel ()
	{
		// The scene-name check after the five-second wait makes a failed load stop the test here,
		// instead of surfacing later as a missing object.
		Launch ();
		Run ("load House_0_0", "wait 5");
		Assert.Equal ("House_0_0", Application.loadedLevelName);
	}

	/// <summary>
	/// The position is read fresh on every access, so assertions on either side of a Run call see
	/// the movement between them; if no object named Player exists, GameObject.Find returns null
	/// and this throws.
	/// </summary>
	Vector3 Player { get { return GameObject.Find ("Player").transform.position; } }

	/// <summary>Turns right a quarter and walks into the door to the next level.</summary>
	void WalkToTheNextDoor ()
	{
		// The frame counts depend on the level layout: 16 frames of turning, 18 of walking
		// forward, then one idle frame so the door control is active before the assertion.
		Run ("axis HorizontalMain 1", "frames 16", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 18", "axis VerticalMain 0", "frames 1");
		Assert.NotNull (GameObject.Find ("GUI/Door"));
	}

	[Fact]
	public void PauseResumeADoorBoughtWithGemsAndExit ()
	{
		// The 20 preset gems are more than the door's cost of 15 checked below; the locked-door
		// test relies on having fewer than that.
		PlayerPrefs.SetInt ("GEMS", 20);
		StartLevel ();
		Assert.False (GameState.Instance.cinematicAcive);
		Assert.Equal (1, PrefsKeysInteractions.getCompletedCount ("start", 0));
		// A fresh start holds 900 gold, the base the results tests add their pickups to.
		Assert.Equal (900, PrefsKeysMain.getGold ());

		Run ("press GUI/Pause");
		Assert.True (GameState.Instance.pausedGame);
		// Pausing is checked through timeScale near zero, not equality, to allow for float
		// rounding.
		Assert.True (Time.timeScale < 0.001f);
		// The ten frames let the resume run its course before timeScale is expected back at
		// exactly 1.
		Run ("press GUI/Popups/Pause/GUI/Return", "frames 10");
		Assert.False (GameState.Instance.pausedGame);
		Assert.Equal (1f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("GUI/Controls/Jump"));

		WalkToTheNextDoor ();
		Run ("press GUI/Door");
		Assert.Equal ("15", GameObject.Find ("GUI/Popups/Unlock/GUI/Buy/Cost").GetComponent<UILabel> ().text);
		Run ("press GUI/Popups/Unlock/GUI/Buy", "wait 6");
		// The expected value is 20 preset, plus the 10 that the locked-door test finds with no
		// preset, minus the cost of 15, which gives 15.
		Assert.Equal (20 + 10 - 15, PlayerPrefs.GetInt ("GEMS"));
		// A 0 here would be the supplied default, so 1 proves the unlock was saved for House 1 0.
		Assert.Equal (1, PrefsKeys.getLevelKeyInt (new LevelParams (PrefsKeys.LevelType.House, 1, 0), PrefsKeys.LevelKey.Unlocked, 0));
		Assert.Equal ("House_1_0", Application.loadedLevelName);

		Run ("press GUI/Pause", "press GUI/Popups/Pause/GUI/MainMenu", "frames 2");
		Assert.Equal (SceneManager.catCustomization, Application.loadedLevelName);
	}

	[Fact]
	public void SharingOnFacebookFromALevelPostsAScreenshot ()
	{
		StartLevel ();
		Run ("send GuiBindings FBPressed", "wait 4");
		Assert.Contains ("SPFacebook posted an image", Log);
		Assert.True (System.IO.File.Exists (System.IO.Path.Combine (dataPath, ScreenShotController.screenshot_name)));
	}

	[Fact]
	public void ALockedDoorWithTooFewGemsOpensTheShop ()
	{
		StartLevel ();
		WalkToTheNextDoor ();
		// Without a preset the player has 10 gems, below the 15 cost, so Buy opens the shop
		// instead of unlocking.
		Run ("press GUI/Door", "press GUI/Popups/Unlock/GUI/Buy");
		Assert.NotNull (GameObject.Find ("GUI/Shop"));
		Assert.Equal (10, PlayerPrefs.GetInt ("GEMS"));
		// Neither gems nor the unlocked flag change, and closing the shop leaves the player in
		// House_0_0.
		Assert.False (Levels.Instance.getLevelData (new LevelParams (PrefsKeys.LevelType.House, 1, 0)).levelPrefs.unlocked);
		Run ("press GUI/Shop/Close", "frames 10");
		Assert.Null (GameObject.Find ("GUI/Shop"));
		Assert.Equal ("House_0_0", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerWalksJumpsLandsAndClimbsTheLadder ()
	{
		StartLevel ();
		// With a precision of 2 decimals, this checks that the player starts standing at height
		// 0.5.
		Assert.Equal (0.5f, Player.y, 2);
		Run ("axis VerticalMain 1", "frames 5", "axis VerticalMain 0", "frames 1");
		// Five frames of forward input must carry the player past z = 1.
		Assert.True (Player.z > 1f);

		Run ("key Jump", "frames 5");
		// Five frames after the jump key the player is above 1; after 40 more frames it must be
		// back on the floor at 0.5.
		Assert.True (Player.y > 1f);
		Run ("frames 40");
		Assert.Equal (0.5f, Player.y, 2);

		// Sixty frames of forward input reach and climb the ladder to height 5; the 30 idle frames
		// let the move state settle back to Walk.
		Run ("axis VerticalMain 1", "frames 60", "axis VerticalMain 0", "frames 30");
		Assert.Equal (5f, Player.y, 2);
		Assert.InRange (Player.z, 3.5f, 7.5f);
		Assert.Equal (MoveState.moveState.Walk, MoveState.Instance.currentMoveState);
	}

	[Fact]
	public void ADoubleJumpGoesHigher ()
	{
		StartLevel ();
		Run ("key Jump", "frames 20");
		// The height 20 frames after a single jump is the baseline.
		float single = Player.y;
		// After 40 frames to land, two jumps 2 frames apart are followed by 18 frames, so both
		// heights are taken 20 frames after the first key press.
		Run ("frames 40", "key Jump", "frames 2", "key Jump", "frames 18");
		Assert.True (Player.y > single + 2f);
	}

	[Fact]
	public void TheBoostRunsOut ()
	{
		StartLevel ();
		WalkingStats stats = GameObject.Find ("Player").GetComponent<WalkingStats> ();
		float normal = stats.data.RUN_SPEED;
		Run ("press GUI/Controls/Boost");
		// The boost doubles RUN_SPEED in place in the component's data, so the value read before
		// the press is the base.
		Assert.Equal (2 * normal, stats.data.RUN_SPEED);
		Assert.True (GameObject.Find ("Player/BoostParticles(Clone)").GetComponent<ParticleSystem> ().isPlaying);
		// After six seconds the speed is back to the base, the particles have stopped and the
		// boost cannot be used again.
		Run ("wait 6");
		Assert.Equal (normal, stats.data.RUN_SPEED);
		Assert.False (GameObject.Find ("Player/BoostParticles(Clone)").GetComponent<ParticleSystem> ().isPlaying);
		Assert.False (BoostController.Instance.isBoostAvailable ());
	}

	[Fact]
	public void TheVacuumCleanerCarriesThePlayerUntilAJump ()
	{
		StartLevel ();
		// Fourteen frames backward put the player onto the vacuum cleaner; the exact position (0,
		// 1.5, -4) together with parentSwitched shows it is carrying the player.
		Run ("axis VerticalMain -1", "frames 14", "axis VerticalMain 0", "frames 3");
		Assert.Equal (new Vector3 (0, 1.5f, -4), Player);
		Assert.True (GameState.Instance.parentSwitched);
		// A jump after four seconds of riding clears parentSwitched and lifts the player above the
		// ride height.
		Run ("wait 4", "key Jump", "frames 5");
		Assert.False (GameState.Instance.parentSwitched);
		Assert.True (Player.y > 1.5f);
	}

	[Fact]
	public void TheCameraTurnsWithASwipe ()
	{
		StartLevel ();
		Transform camera = GameObject.Find ("Cameras/Third/Camera").transform;
		Assert.Equal (0f, camera.eulerAngles.y, 1);
		// A 60-pixel horizontal swipe must turn the camera's yaw from 0 to between 1 and 10
		// degrees.
		Run ("swipe 800 400 860 400");
		Assert.InRange (camera.eulerAngles.y, 1f, 10f);
	}

	[Fact]
	public void TheUpgradePopupShowsOnceAndItsCloseResumes ()
	{
		// With 100 gold set before the start, the upgrade popup appears after the first resume.
		PrefsKeysMain.setGold (100);
		StartLevel ();
		Run ("press GUI/Pause", "press GUI/Popups/Pause/GUI/Return", "frames 10");
		Assert.NotNull (GameObject.Find ("GUI/Popups/Upgrade"));
		Run ("press GUI/Popups/Upgrade/GUI/Close", "frames 10");
		Assert.Null (GameObject.Find ("GUI/Popups/Upgrade"));
		Assert.False (GameState.Instance.pausedGame);
		Assert.NotNull (GameObject.Find ("GUI/Pause"));
		// A second pause and resume must not bring the popup back and must leave the game
		// unpaused.
		Run ("press GUI/Pause", "press GUI/Popups/Pause/GUI/Return", "frames 10");
		Assert.Null (GameObject.Find ("GUI/Popups/Upgrade"));
		Assert.False (GameState.Instance.pausedGame);
	}

	[Fact]
	public void WalkingSoundsFootsteps ()
	{
		StartLevel ();
		// Forty frames of walking backward must have spawned the floor footstep sound object.
		Run ("axis VerticalMain -1", "frames 40");
		Assert.NotNull (GameObject.Find ("SFX FootstepsFloor"));
	}

	[Fact]
	public void AFirstLaunchPlaysTheLevelsMusic ()
	{
		Launch ();
		// The ten frames before loading let startup reach the menu, so the level is entered as a
		// first launch would enter it.
		Run ("frames 10", "load House_0_0", "wait 5");
		Assert.True (GameObject.Find ("Music").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TheSettingsVolumesReachTheLevelsSounds ()
	{
		Launch ();
		// The sound slider is set to 0 in the settings scene before the level loads.
		Run ("frames 10", "press MainMenu/Buttons/Settings", "frames 2", "send Settings/Sound/Slider set_value 0", "press Settings/Exit", "frames 2");
		Run ("load House_0_0", "wait 5");
		Assert.True (GameObject.Find ("Music").GetComponent<AudioSource> ().isPlaying);
		AudioSource radio = GameObject.Find ("Level/Radio").GetComponent<AudioSource> ();
		// At zero volume the radio still plays, but muted, and the object named DJ has no
		// AudioSource at all.
		Assert.True (radio.isPlaying && radio.mute);
		Assert.Null (GameObject.Find ("DJ").GetComponent<AudioSource> ());
	}
}

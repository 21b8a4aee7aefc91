/*
 * Registers the game's scenes and prefabs with Engine and builds each of them in code.
 * RegisterLevels adds the loading, customization and choose-level scenes, plus one scene for each
 * level in LevelTable, named by makeString. LevelScene lays out a small walled room from
 * colliders, then creates the gameflow, movement, camera and input controllers and gives each one
 * the references the others need. LevelGUI builds the HUD and popups and returns the GUI
 * controller, which is then handed to the controllers made before it. PlayerLayer ties the player
 * prefab's layer to the masks used by the riding, resources and attack scripts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The level scenes, one builder for every level that Levels lists, and the Loading scene.</summary>
public static partial class Scenes
{
	/// <summary>
	/// This is a layer index, not a mask: 1 &lt;&lt; 15 is 32768, the mask holding only the player
	/// layer.
	/// </summary>
	const int PlayerLayer = 15;

	static void RegisterLevels ()
	{
		Engine.AddScene (SceneManager.loading, Loading);
		Engine.AddScene (SceneManager.catCustomization, Customization);
		Engine.AddScene (SceneManager.chooseLevel, ChooseLevel);
		// The accessory prefab is a bare object named Accessory, registered under the same path
		// that Stuff passes to Resources.Load.
		Engine.AddPrefab ("Stuff/Accessory", () => Object ("Accessory"));
		foreach (LevelParams level in LevelParamsList ()) {
			// A fresh local for each pass, so each scene lambda keeps its own level whatever
			// foreach capture rule the compiler follows.
			LevelParams here = level;
			Engine.AddScene (here.makeString (), () => LevelScene (here));
		}
		Engine.AddPrefab ("Characters/Player", PlayerPrefab);
		RegisterProps ();
		Engine.AddPrefab ("Effects/BoostParticles", () => {
			Add<ParticleSystem> ("BoostParticles");
			return Add<ParticleController> ("BoostParticles").gameObject;
		});
	}

	/// <summary>The levels of the table's level list, whether or not the Levels object exists yet.</summary>
	static List<LevelParams> LevelParamsList ()
	{
		// Keeps LevelTable's order, which OtherLevel relies on to find the first level and the
		// next one.
		return LevelTable ().ConvertAll (l => l.levelParams);
	}

	/// <summary>The loading screen: its bar, then the selected level, loaded on top of it.</summary>
	static void Loading ()
	{
		GameObject root = Object ("Loading");
		// The panel object is switched on explicitly so that the loading screen shows from the
		// start.
		Panel ("Loading").gameObject.SetActive (true);
		Label ("Loading/GUI/Label", "Loading...");
		LoadingBar bar = root.AddComponent<LoadingBar> ();
		// A chained assignment: both isOn and progressBar become true.
		bar.isOn = bar.progressBar = true;
		bar.GUIelements = new LoadingBar.GUIElements {
			progressBar = Add<UISlider> ("Loading/GUI/Bar"), progressBarPercentage = Label ("Loading/GUI/Bar/Percentage", ""),
			slicedCircle = Sprite ("Loading/GUI/Circle", "circle"), rotatingCircle = Object ("Loading/GUI/Rotating").transform,
			loadingSign = Object ("Loading/GUI/Sign"), statickBlackPanel = Add<UIPanel> ("Loading/Black")
		};
		// LoadingController goes on the same root as the bar and is given that root.
		LoadingController loading = root.AddComponent<LoadingController> ();
		loading.loadAdditive = true;
		loading.root = root;
	}

	static void LevelScene (LevelParams level)
	{
		// A level opened without going through the choose-level scene still gets a level list this
		// way.
		if (GameObject.Find ("Levels") == null) LevelList ();
		CharacterList ();
		if (UnityEngine.Object.FindObjectOfType<SocialControllerPro> () == null)
			Add<SocialControllerPro> ("SocialController").screenShotController = Add<ScreenShotController> ("SocialController");

		// Marks the scene as loaded through the test path, using this level's parameters.
		testLevelData test = Add<testLevelData> ("TestLevelData");
		test.useTestLevelLoading = true;
		test.thisLevelParams = level;

		// the place: ground, a ladder ahead up to a platform, a door on each side, a vacuum cleaner behind to ride
		Box ("Level/Ground", new Vector3 (0, -0.5f, 0), new Vector3 (40, 1, 40));
		// Box positions are centres. The ground's top is at y 0 (centre -0.5, height 1), and the
		// platform spans y 3.5 to 4.5 and z 3.5 to 7.5.
		Box ("Level/Platform", new Vector3 (0, 4, 5.5f), new Vector3 (4, 1, 4));
		// The walls stand at plus or minus 12.5 and are 1 thick, so the floor inside them runs
		// from -12 to 12 on both x and z. The 40 by 40 ground reaches past them.
		Box ("Level/Walls/Left", new Vector3 (-12.5f, 1.5f, 0), new Vector3 (1, 3, 26));
		Box ("Level/Walls/Right", new Vector3 (12.5f, 1.5f, 0), new Vector3 (1, 3, 26));
		Box ("Level/Walls/Front", new Vector3 (0, 1.5f, 12.5f), new Vector3 (26, 3, 1));
		Box ("Level/Walls/Back", new Vector3 (0, 1.5f, -12.5f), new Vector3 (26, 3, 1));
		GameObject spawn = Object ("Level/SpawnPoint");
		// One unit above the ground's top. It is given to ObjectInitializer below as the spawn
		// point.
		spawn.transform.position = new Vector3 (0, 1, 0);
		Ladder ladder = Add<Ladder> ("Level/Ladder");
		ladder.transform.position = new Vector3 (0, 0, 3);
		// The trigger is local to the ladder at z 3, so it covers x -0.5 to 0.5, y 0 to 2 and z
		// 2.5 to 3.5.
		Trigger (ladder.gameObject, new Vector3 (0, 1, 0), new Vector3 (1, 2, 1));
		ladder.startPoint = Object ("Level/Ladder/Start").transform;
		// Start, end and go-to points are set in world space after they are created. The end, at y
		// 4.6, is just above the platform top of 4.5, and go-to at (0, 5, 5) lies over the
		// platform, whose z runs from 3.5 to 7.5.
		ladder.startPoint.position = new Vector3 (0, 0.5f, 2.4f);
		ladder.endPoint = Object ("Level/Ladder/End").transform;
		ladder.endPoint.position = new Vector3 (0, 4.6f, 2.4f);
		ladder.goToPoint = Object ("Level/Ladder/GoTo").transform;
		ladder.goToPoint.position = new Vector3 (0, 5, 5);

		// the level's start: an interaction of the start type where the player appears, played by itself
		Interaction intro = Add<Interaction> ("Level/Intro");
		intro.type = InteractionController.InteractionType.start;
		intro.completedText = "";
		intro.rewardFirstTime = new RewardData (900, 10);
		// A 2 by 2 by 2 trigger around the intro object's own centre.
		Trigger (intro.gameObject, Vector3.zero, new Vector3 (2, 2, 2));

		GameObject vacuum = Object ("Level/Vacuum");
		vacuum.transform.position = new Vector3 (0, 0.5f, -4);
		// The vacuum's trigger is a one-unit cube around (0, 0.5, -4), four units behind the spawn
		// point on z.
		Trigger (vacuum, Vector3.zero, new Vector3 (1, 1, 1));
		SwitchPlayersParent ride = vacuum.AddComponent<SwitchPlayersParent> ();
		// Only colliders on the player layer count, through mask 32768.
		ride.playerMask = 1 << PlayerLayer;
		ride.LayerToChange = 2;
		ride.parentTransform = Object ("Level/Vacuum/Seat").transform;
		// The seat sits one unit above the vacuum's centre, at y 1.5.
		ride.parentTransform.position = new Vector3 (0, 1.5f, -4);

		// The radio and bell sounds are named by groups, radio and bells, rather than by clips.
		Add<PlaySimpleSound> ("Level/Radio").sound = new AnimationSoundSerialized { useGroup = true, group = "radio" };
		PlaySoundOnTouch bell = Add<PlaySoundOnTouch> ("Level/Bell");
		bell.soundToPlay = "bell";
		bell.soundGroup = "bells";

		// the scripts
		Add<EveryplayInitializer> ("Everyplay");
		Add<ShareController> ("ShareController");
		GameObject flowObject = Object ("GameflowController");
		GameflowController flow = flowObject.AddComponent<GameflowController> ();
		// An empty array rather than null: these scenes have no time-challenge activators.
		flow.timeChallengeActivators = new TimeChallengeActivator[0];
		// The initializer, resources, NPC and door scripts share the GameflowController's object.
		// The interaction controller gets its own object and, like the door controller, a
		// reference back to flow.
		flow.initializer = flowObject.AddComponent<ObjectInitializer> ();
		flow.initializer.spawnPoint = spawn.transform;
		flow.resourcesController = flowObject.AddComponent<GameplayResources> ();
		// Resources takes the mask form, 1 << 15 = 32768, while the player prefab sets the layer
		// index 15 itself.
		flow.resourcesController.playerLayer = 1 << PlayerLayer;
		flow.npcController = flowObject.AddComponent<NPCController> ();
		flow.doorController = flowObject.AddComponent<DoorController> ();
		flow.doorController.gameflow = flow;
		flow.interController = Add<InteractionController> ("InteractionController");
		flow.interController.gameflow = flow;

		// Walking and attack share the MovementController's object, while boost gets its own
		// object.
		MovementController move = Add<MovementController> ("MovementController");
		move.walkingController = move.gameObject.AddComponent<WalkingController> ();
		// ~0 is -1, with every bit set, so every layer counts as ground to jump from.
		move.walkingController.jumpableMask = ~0;
		move.attackController = move.gameObject.AddComponent<AttackController> ();
		// Every layer but the player's (~32768), so attacks never hit the player layer.
		move.attackController.layersToHit = ~(1 << PlayerLayer);
		move.boostController = Add<BoostController> ("BoostController");
		flow.moveController = move;
		flow.interController.moveController = move;

		CameraController cameras = Add<CameraController> ("Cameras");
		FollowPoint follow = Add<FollowPoint> ("Cameras/FollowPoint");
		MoveCamera3rdPerson third = Add<MoveCamera3rdPerson> ("Cameras/Third");
		third.followingCameraPoint = follow;
		third.lookAtPoint = Object ("Cameras/FollowPoint/LookAt").transform;
		third.camTransform = Add<Camera> ("Cameras/Third/Camera").transform;
		// The MainCamera tag makes this the camera Camera.main returns. The first-person camera
		// object and the whole cinematic rig start inactive, so the third-person view is the live
		// one at start.
		third.camTransform.gameObject.tag = "MainCamera";
		MoveCamera1stPerson first = Add<MoveCamera1stPerson> ("Cameras/First");
		first.camTransform = Add<Camera> ("Cameras/First/Camera").transform;
		first.camTransform.gameObject.SetActive (false);
		MoveCameraCinematic cinematic = Add<MoveCameraCinematic> ("Cameras/Cinematic");
		// The cinematic Camera itself is not stored; it is reached only through its rig,
		// cameraCinematic.
		Add<Camera> ("Cameras/Cinematic/Camera");
		cinematic.gameObject.SetActive (false);
		cameras.camera3Person = third;
		cameras.camera1Person = first;
		cameras.cameraCinematic = cinematic;
		// Movement and the object initializer reach the cameras only through CameraController.
		move.camController = cameras;
		flow.initializer.cameraController = cameras;

		Add<EasyTouch> ("EasyTouch");
		// The Input object holds the input controller, the touch bindings and the keyboard
		// receiver, and later the touch receiver. GuiBindings lives on a separate object that the
		// HUD buttons message.
		GameObject input = Object ("Input");
		InputController inputController = input.AddComponent<InputController> ();
		inputController.moveController = move;
		inputController.gameflowController = flow;
		TouchBindings touch = input.AddComponent<TouchBindings> ();
		touch.inputController = inputController;
		input.AddComponent<KeyboardInputReceiver> ().inputController = inputController;
		GuiBindings bindings = Add<GuiBindings> ("GuiBindings");
		bindings.inputController = inputController;

		// LevelGUI needs the Input object for the joystick and GuiBindings for the buttons. The
		// GUI controller it returns is then given to every earlier script that displays something.
		GameGUIController gui = LevelGUI (flow, input, bindings);
		TouchInputReceiver touchReceiver = input.AddComponent<TouchInputReceiver> ();
		touchReceiver.touchBindings = touch;
		flow.guiController = gui;
		Add<PointController> ("PointController").guiController = gui;
		Add<TipController> ("TipController").guiController = gui;
		flow.doorController.guiController = gui;
		flow.interController.guiController = gui;
		move.boostController.guiController = gui;
		// The vacuum's ride script was created before movement and the GUI existed, so those
		// references can only be set now.
		ride.moveController = move;
		ride.guiController = gui;

		// The left door, at x -3.5, is the map door and goes to OtherLevel's door 0. The right
		// door, at x 3.5, goes to the level after this one.
		flow.doorController.doors.Add (Door ("Level/DoorOut", new Vector3 (-3.5f, 1, 0), OtherLevel (level, 0), true));
		flow.doorController.doors.Add (Door ("Level/DoorNext", new Vector3 (3.5f, 1, 0), OtherLevel (level, 1), false));

		MusicPlayer music = Add<MusicPlayer> ("Music");
		music.gameObject.AddComponent<AudioSource> ();
		music.clipName = "Menu";
		flow.musicPlayer = music;
		DJMusicController dj = Add<DJMusicController> ("DJ");
		// The as cast gives null when Music/DJ is missing or is not an AudioClip.
		dj.gameObject.AddComponent<AudioSource> ().clip = Resources.Load ("Music/DJ") as AudioClip;
		dj.musicPlayer = music;
		// Props and tips are added last, once flow and all of its controllers are wired.
		LevelProps (flow);
		LevelTips (flow, level);
	}

	/// <summary>The first door leads to the first level of the list (the map), or from there to the next;
	/// the second to the level after this one.</summary>
	static LevelParams OtherLevel (LevelParams here, int door)
	{
		List<LevelParams> all = LevelParamsList ();
		// Matches by isEqual rather than by reference, so a copy of the parameters is still found.
		int index = all.FindIndex (l => l.isEqual (here));
		// Door 0 leads to the first level, or to the second when this level is the first. With
		// nine levels: from index 4, door 0 gives 0 and door 1 gives 5; from index 0, both doors
		// give 1; from index 8, door 1 wraps to 0. A level missing from the list has index -1, so
		// both doors give 0. With only one level, all[1] throws.
		if (door == 0) return index == 0 ? all[1] : all[0];
		return all[(index + 1) % all.Count];
	}

	static DoorController.Doors Door (string path, Vector3 position, LevelParams to, bool isMapDoor)
	{
		GameObject go = Object (path);
		go.transform.position = position;
		// Each door's trigger is a 2 by 2 by 2 box around the door's position.
		return new DoorController.Doors { levelToOpen = to, trigger = Trigger (go, Vector3.zero, new Vector3 (2, 2, 2)), isMapDoor = isMapDoor };
	}

	/// <summary>
	/// Makes a solid, non-trigger BoxCollider on a new object placed at position, with size as its
	/// full extent.
	/// </summary>
	static BoxCollider Box (string path, Vector3 position, Vector3 size)
	{
		GameObject go = Object (path);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = size;
		return box;
	}

	/// <summary>
	/// Adds the trigger to an existing object, with center given in that object's local space.
	/// </summary>
	static BoxCollider Trigger (GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.center = center;
		box.size = size;
		return box;
	}

	/// <summary>The playable character: body, stats, animations and sounds.</summary>
	static GameObject PlayerPrefab ()
	{
		GameObject player = Object ("Player");
		// The layer index 15, matching the masks built from PlayerLayer in LevelScene.
		player.layer = PlayerLayer;
		// Rotation is frozen so that physics contacts cannot tip the body over.
		player.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		player.AddComponent<BoxCollider> ();
		CharacterStats stats = player.AddComponent<CharacterStats> ();
		stats.walkStats = player.AddComponent<WalkingStats> ();
		stats.walkStats.transform_ = player.transform;
		stats.walkStats.climbCentralPoint = Object ("Player/ClimbPoint").transform;
		stats.attackStats = player.AddComponent<AttackStats> ();
		stats.boostStats = player.AddComponent<BoostStats> ();
		stats.characterRenderer = Add<MeshRenderer> ("Player/Body");
		player.AddComponent<CollisionHandler> ();
		InteractionStats interactions = player.AddComponent<InteractionStats> ();
		// The cast turns the Array from GetValues into a typed array, so the list holds every
		// InteractionType.
		interactions.interactionsAvailable = new List<InteractionController.InteractionType> ((InteractionController.InteractionType[])Enum.GetValues (typeof (InteractionController.InteractionType)));
		interactions.interactionHandle = Object ("Player/InteractionHandle").transform;
		// Scratch and eat use the same handle transform as the general interaction handle.
		interactions.interaractionScratchHandle = interactions.interactionHandle;
		interactions.interaractionEatHandle = interactions.interactionHandle;
		interactions.climbCentralPoint = stats.walkStats.climbCentralPoint;

		Animation animation = player.AddComponent<Animation> ();
		WalkAnimations walking = player.AddComponent<WalkAnimations> ();
		walking.idle = "idle";
		walking.walk = "walk";
		walking.jump = "jump";
		walking.doubleJump = "jump";
		walking.climbStart = walking.climbMiddle = walking.climbEnd = "climb";
		walking.attackAnimations = new List<string> { "scratch" };
		// Each clip is a blank 0.5 s clip added under its own name. The animation scripts refer to
		// clips by these names, so doubleJump reuses jump and the three climb stages all reuse
		// climb.
		foreach (string clip in new[] { "idle", "walk", "jump", "climb", "scratch", "eat", "sleep" })
			animation.AddClip (new AnimationClip { name = clip, length = 0.5f }, clip);
		// The indexer needs the clip to have been added already, so this line must come after the
		// loop. Only walk loops; the other clips keep the default wrap mode.
		animation["walk"].wrapMode = WrapMode.Loop;
		// With a 0.5 s clip, an event at 0.25 s fires halfway through each walk cycle. Unity calls
		// playFootstepSound by name on the player's scripts.
		animation.GetClip ("walk").events = new[] { new AnimationEvent { time = 0.25f, functionName = "playFootstepSound" } };
		player.AddComponent<AnimationManager> ().walking = walking;
		InteractionAnimations interactionAnimations = player.AddComponent<InteractionAnimations> ();
		interactionAnimations.menuIdle = "idle";
		interactionAnimations.scratchMiddle = "scratch";
		interactionAnimations.eatMiddle = "eat";
		interactionAnimations.sleep = "sleep";
		player.AddComponent<InteractionAnimationManager> ().interaction = interactionAnimations;

		CharacterSounds sounds = player.AddComponent<CharacterSounds> ();
		sounds.regularSounds = new AnimationSoundSerialized { useGroup = true, group = "oink" };
		sounds.playRegularSound = true;
		// The regular oink sound is spaced 3 to 5 seconds apart.
		sounds.minPeriodBetweenSounds = 3f;
		sounds.maxPeriodBetweenSounds = 5f;
		player.AddComponent<Footsteps> ();
		return player;
	}

	/// <summary>The level's HUD and popups.</summary>
	static GameGUIController LevelGUI (GameflowController flow, GameObject touchInput, GuiBindings bindings)
	{
		// input here is the GuiBindings object, which most popup buttons message. touchInput is
		// the separate Input object that the joystick sends to.
		GameObject input = bindings.gameObject;
		GameGUIController gui = Add<GameGUIController> ("GUI");
		// Placed at y 1000, far above the level, whose highest point is near y 5.
		gui.transform.position = new Vector3 (0, 1000, 0);
		Label ("GUI/Camera/LoadingPanel/GUI/Label", "Loading...");
		GUIElements e = gui.elements = new GUIElements ();
		e.loadingAnimationTween = Add<TweenAlpha> ("GUI/Camera/LoadingPanel");

		EasyJoystick stick = Add<EasyJoystick> ("GUI/Joystick");
		stick.receiverGameObject = touchInput;
		stick.gameObject.AddComponent<JoyStickScale> ();
		e.joyStick = stick.gameObject.AddComponent<JoyStickAlphaTween> ();

		// Three control panels that are their own buttons: jump, scratch (hitPressed) and boost,
		// in that order.
		e.ControllsAnimations = new[] { HudButton ("GUI/Controls/Jump", bindings, "jumpPressed"), HudButton ("GUI/Controls/Scratch", bindings, "hitPressed"), HudButton ("GUI/Controls/Boost", bindings, "boostPressed") };
		e.BoostSprite = Sprite ("GUI/Controls/Boost/Icon", "boost");
		e.BoostSprite.gameObject.AddComponent<UIButton> ();
		e.BoostProgressBar = Sprite ("GUI/Controls/Boost/Bar", "bar");
		e.PauseAnimation = new[] { HudButton ("GUI/Pause", bindings, "pausePressed") };
		e.InteractionAnimation = HudButton ("GUI/Interaction", bindings, "interactionPressed");
		e.InteractionSprite = Sprite ("GUI/Interaction/Icon", "");
		e.DoorInteractionAnimation = HudButton ("GUI/Door", bindings, "doorsPressed");
		e.InappPanelAnimation = Panel ("GUI/Shop");
		Button ("GUI/Shop/Close", input, "resumePressed");

		LabelController labels = Add<LabelController> ("GUI/Labels");
		// l aliases labels.elements, just as e aliases gui.elements.
		GUIElement l = labels.elements = new GUIElement ();
		e.labelController = labels;
		e.PointsAnimation = new[] { Panel ("GUI/Points") };
		l.PointsLabel = Label ("GUI/Points/Label", "points: 0");
		e.TimerAnimation = new[] { Panel ("GUI/Timer") };
		// The points label starts at "points: 0" and the timer label empty. The resource labels
		// start at 0, and the added-amount labels each get an alpha and a position tween.
		l.TimerLabel = Label ("GUI/Timer/Label", "");
		e.ResourceAnimation = new[] { Panel ("GUI/Resources") };
		l.ResourcesGoldLabel = Label ("GUI/Resources/Gold", "0");
		l.ResourcesGemsLabel = Label ("GUI/Resources/Gems", "0");
		l.ResourcesGoldAddedLabel = Label ("GUI/Resources/GoldAdded", "");
		l.ResourcesGemsAddedLabel = Label ("GUI/Resources/GemsAdded", "");
		l.ResourcesGoldAddedAlpha = l.ResourcesGoldAddedLabel.gameObject.AddComponent<TweenAlpha> ();
		l.ResourcesGoldAddedPosition = l.ResourcesGoldAddedLabel.gameObject.AddComponent<TweenPosition> ();
		l.ResourcesGemsAddedAlpha = l.ResourcesGemsAddedLabel.gameObject.AddComponent<TweenAlpha> ();
		l.ResourcesGemsAddedPosition = l.ResourcesGemsAddedLabel.gameObject.AddComponent<TweenPosition> ();
		l.bigLabel = Label ("GUI/Labels/Big", "");
		l.bigLabelAlpha = l.bigLabel.gameObject.AddComponent<TweenAlpha> ();
		l.bigLabelScale = l.bigLabel.gameObject.AddComponent<TweenScale> ();
		l.mediumLabel = Label ("GUI/Labels/Medium", "");
		l.mediumLabelAlpha = l.mediumLabel.gameObject.AddComponent<TweenAlpha> ();
		l.mediumLabelScale = l.mediumLabel.gameObject.AddComponent<TweenScale> ();
		l.smallLabel = Label ("GUI/Labels/Small", "");
		l.smallLabelAlpha = l.smallLabel.gameObject.AddComponent<TweenAlpha> ();
		l.smallLabelScale = l.smallLabel.gameObject.AddComponent<TweenScale> ();

		PopupController popups = Add<PopupController> ("GUI/Popups");
		e.popupController = popups;
		popups.guiBindings = bindings;
		popups.PopupBackground = Panel ("GUI/Popups/Background");

		PausePopup pause = Add<PausePopup> ("GUI/Popups/Pause");
		popups.pausePopup = pause;
		PausePopup.GUIElements p = pause.elements = new PausePopup.GUIElements ();
		Label ("GUI/Popups/Pause/GUI/BackgroundAnimation/GUI/Background/Pause", "Pause");
		p.backgroundAnimation = Panel ("GUI/Popups/Pause/GUI/BackgroundAnimation");
		p.restartButtonAnimation = PopupButton ("GUI/Popups/Pause/GUI/Restart", input, "restartPressed");
		p.mainMenuButtonAnimation = PopupButton ("GUI/Popups/Pause/GUI/MainMenu", input, "mainMenuPressed");
		p.returnButtonAnimation = PopupButton ("GUI/Popups/Pause/GUI/Return", input, "resumePressed");
		p.closeButtonAnimation = PopupButton ("GUI/Popups/Pause/GUI/Close", input, "resumePressed");
		// The stored positions are the buttons' own transforms, so they always hold the buttons'
		// current places.
		p.restartPosition = p.restartButtonAnimation.transform;
		p.mainMenuPosition = p.mainMenuButtonAnimation.transform;
		p.returnPosition = p.returnButtonAnimation.transform;

		PopupInfo info = Add<PopupInfo> ("GUI/Popups/Info");
		popups.infoPopup = info;
		PopupInfo.GUIElements i = info.elements = new PopupInfo.GUIElements ();
		i.mainData = Panel ("GUI/Popups/Info/Main");
		i.mainLabel = Label ("GUI/Popups/Info/Main/Text", "");
		i.titleBarText = Label ("GUI/Popups/Info/Main/Title", "");
		i.titleBar = Sprite ("GUI/Popups/Info/Main/TitleBar", "title");
		// Yes and Ok send the same message, as do No and Close, so the info popup has only two
		// outcomes.
		i.yes = PopupButton ("GUI/Popups/Info/Yes", popups.gameObject, "infoPopupYesPressed");
		i.ok = PopupButton ("GUI/Popups/Info/Ok", popups.gameObject, "infoPopupYesPressed");
		i.no = PopupButton ("GUI/Popups/Info/No", popups.gameObject, "infoPopupNoPressed");
		i.close = PopupButton ("GUI/Popups/Info/Close", popups.gameObject, "infoPopupNoPressed");
		// blank pictures, named after the kinds the game asks the info popup for
		i.pictures = Array.ConvertAll (new[] { PopupInfo.infoPopupPictureType.AbortTimeChallenge, PopupInfo.infoPopupPictureType.FirstTimeChallenge, PopupInfo.infoPopupPictureType.RateOurGame },
			kind => new PopupInfo.PopupPictures { pictureType = kind, Picture = Object ("GUI/Popups/Info/Pictures/" + kind) });

		RecordPopup record = Add<RecordPopup> ("GUI/Popups/Record");
		HiddenAtStart ("GUI/Popups/Record");
		popups.recordPopup = record;
		RecordPopup.GuiElements r = record.elements = new RecordPopup.GuiElements ();
		string stars = "GUI/Popups/Record/GUI/Stars";
		r.StarsAnimation = Panel (stars);
		UISprite[] star = new UISprite[3];
		for (int s = 0; s < 3; s++) {
			star[s] = Sprite (stars + "/Star" + (s + 1) + "/Sprite", "star");
			// Each star starts fully transparent.
			star[s].alpha = 0f;
		}
		r.FirstStarAlpha = star[0].gameObject.AddComponent<TweenAlpha> ();
		r.FirstStarScale = star[0].gameObject.AddComponent<TweenScale> ();
		r.SecondStarAlpha = star[1].gameObject.AddComponent<TweenAlpha> ();
		r.SecondStarScale = star[1].gameObject.AddComponent<TweenScale> ();
		r.ThirdStarAlpha = star[2].gameObject.AddComponent<TweenAlpha> ();
		r.ThirdStarScale = star[2].gameObject.AddComponent<TweenScale> ();
		// the stars' tweens wait to be played, so a star stays hidden until the popup shows it
		foreach (UITweener tween in new UITweener[] { r.FirstStarAlpha, r.FirstStarScale, r.SecondStarAlpha, r.SecondStarScale, r.ThirdStarAlpha, r.ThirdStarScale }) tween.enabled = false;
		r.shakeClip = new AnimationClip { name = "shake", length = 0.3f };
		// The three previous-best stars sit beside the animated ones under the same Stars panel.
		r.previousRecordStars = new[] { Sprite (stars + "/Best1", "star"), Sprite (stars + "/Best2", "star"), Sprite (stars + "/Best3", "star") };
		r.BackgroundAnimation = Panel ("GUI/Popups/Record/GUI/Background");
		r.TitleLabel = Label ("GUI/Popups/Record/GUI/Background/Title", "");
		r.TotalPoints = Label ("GUI/Popups/Record/GUI/Background/Points", "");
		r.previousRecord = Label ("GUI/Popups/Record/GUI/Background/Best", "");
		r.GoldAnimation = Panel ("GUI/Popups/Record/GUI/Gold");
		r.GoldSprite = Sprite ("GUI/Popups/Record/GUI/Gold/Sprite", "gold");
		r.goldValue = Label ("GUI/Popups/Record/GUI/Gold/Value", "");
		r.GemAnimation = Panel ("GUI/Popups/Record/GUI/Gems");
		r.GemsSprite = Sprite ("GUI/Popups/Record/GUI/Gems/Sprite", "gem");
		r.gemsValue = Label ("GUI/Popups/Record/GUI/Gems/Values/Value", "");
		// The pop clip becomes the default clip of an Animation on the object that holds the gems
		// label.
		Add<Animation> ("GUI/Popups/Record/GUI/Gems/Values").clip = new AnimationClip { name = "pop" };
		r.MainMenuAnimation = PopupButton ("GUI/Popups/Record/GUI/MainMenu", input, "mainMenuPressed");
		r.RestartAnimation = PopupButton ("GUI/Popups/Record/GUI/Restart", input, "restartTimeChallengePressed");
		r.ReturnAnimation = PopupButton ("GUI/Popups/Record/GUI/Return", input, "resumePressed");
		r.CloseAnimation = PopupButton ("GUI/Popups/Record/GUI/Close", input, "resumePressed");
		r.FacebookAnimation = PopupButton ("GUI/Popups/Record/GUI/Facebook", input, "FBPressed");
		r.TwitterAnimation = PopupButton ("GUI/Popups/Record/GUI/Twitter", input, "TWPressed");
		r.FacebookPosition = r.FacebookAnimation.transform;
		r.TwitterPosition = r.TwitterAnimation.transform;
		r.ShareWithFriends = Object ("GUI/Popups/Record/GUI/ShareWithFriends").transform;
		// ShareController.Instance is read when the button is clicked, after LevelScene has added
		// the ShareController.
		Action ("GUI/Popups/Record/GUI/ShareWithFriends", () => ShareController.Instance.shareScore ());
		RewardPopup recordReward = RewardPanel ("GUI/Popups/Record/GUI/Reward");
		r.rewardPopup = recordReward;

		TipPopup tip = Add<TipPopup> ("GUI/Popups/Tip");
		popups.tipPopup = tip;
		string tipPanel = "GUI/Popups/Tip/GUI/PositioningHelper/TipPanel/";
		// The yes, no and ok buttons message the tip popup itself, and yes and ok both send
		// tipYesPressed.
		tip.guiElements = new TipPopup.tipGUI {
			backgroundAnimation = Panel (tipPanel + "Background"),
			tipText = Label (tipPanel + "Background/Text", ""),
			yesAnimation = TipButton (tipPanel + "YesAnimation", tip, "tipYesPressed"),
			noAnimation = TipButton (tipPanel + "NoAnimation", tip, "tipNoPressed"),
			okAnimation = TipButton (tipPanel + "OKAnimation", tip, "tipYesPressed"),
		};

		UnlockLevelPopup unlock = UnlockPopup ("GUI/Popups/Unlock");
		popups.unlockLevelPopup = unlock;
		// Follows the same pattern as the choose-level unlock popup, but the calls go to
		// GuiBindings. The lambdas read the popup's fields at click time.
		Action ("GUI/Popups/Unlock/GUI/Buy", () => bindings.unlockLevelPressed (unlock.gemsToUnlock, unlock.levelToUnlcok));
		Action ("GUI/Popups/Unlock/GUI/UnlockRequirements", () => bindings.getTimeChallengeForThisLevel (unlock.levelRequired));
		Button ("GUI/Popups/Unlock/GUI/Close", input, "resumePressed");

		TimeToUpgradeCharacter upgrade = Add<TimeToUpgradeCharacter> ("GUI/Popups/Upgrade");
		HiddenAtStart ("GUI/Popups/Upgrade");
		Label ("GUI/Popups/Upgrade/GUI/Title", "");
		Button ("GUI/Popups/Upgrade/GUI/Upgrade", input, "mainMenuPressedWithForceCharacterUpgrade");
		Button ("GUI/Popups/Upgrade/GUI/Close", input, "resumePressed");
		// Besides resumePressed on the bindings, a click on Close also sends hideCharacterPopup to
		// the popup controller.
		UIButtonMessage hide = Add<UIButtonMessage> ("GUI/Popups/Upgrade/GUI/Close");
		hide.target = popups.gameObject;
		hide.functionName = "hideCharacterPopup";
		popups.timeToUpgrade = upgrade;

		SocialPopupController social = SocialPopup ("GUI/Popups/Social", input, "resumePressed");
		popups.socialPopup = social;

		EveryplayReplayer replayer = Add<EveryplayReplayer> ("GUI/Replayer");
		EPFrame frame = replayer.frame = Add<EPFrame> ("GUI/Replayer/Frame");
		frame.frame = Add<UITexture> ("GUI/Replayer/Frame/Texture");
		frame.replayPanel = Object ("GUI/Replayer/Frame/Panel");
		// The replay panel starts hidden, while its Play button is wired below.
		frame.replayPanel.SetActive (false);
		Button ("GUI/Replayer/Frame/Panel/Play", input, "everyplayPressed");
		gui.replayer = replayer;
		return gui;
	}

	/// <summary>A popup whose script sets itself up when the scene starts, so it starts active and hides
	/// in the first frame.</summary>
	static void HiddenAtStart (string path)
	{
		Add<PanelAnimationInfo> (path).Animate (false, true);
	}

	/// <summary>A HUD panel that is its own button.</summary>
	static PanelAnimationInfo HudButton (string path, GuiBindings bindings, string method)
	{
		// HudButton does what PopupButton does, but its target is always the GuiBindings object.
		PanelAnimationInfo panel = Panel (path);
		Button (path, bindings.gameObject, method);
		return panel;
	}
	static PanelAnimationInfo PopupButton (string path, GameObject target, string method)
	{
		PanelAnimationInfo panel = Panel (path);
		Button (path, target, method);
		return panel;
	}
	static PanelAnimationInfo TipButton (string path, TipPopup tip, string method)
	{
		// The label sits inside the button's nested control. It is created with empty text before
		// the panel and the button.
		Label (path + "/GUI/Control - Simple Button/Label", "");
		return PopupButton (path, tip.gameObject, method);
	}

	/// <summary>A button whose click calls a method with arguments read from the scene at that moment,
	/// as an NGUI click delegate with bound parameters does.</summary>
	static void Action (string path, Action click)
	{
		// NGUI finds the object through its collider and sends it OnClick, which ClickAction
		// passes on to the stored delegate.
		Add<ClickAction> (path).click = click;
		Object (path).AddComponent<BoxCollider> ();
	}
}

/// <summary>The host's click delegate: OnClick runs the call the scene table bound to it.</summary>
public class ClickAction : MonoBehaviour
{
	public Action click;
	/// <summary>
	/// If click is unset, a click throws NullReferenceException.
	/// </summary>
	void OnClick () { click (); }
}

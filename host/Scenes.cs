/*
 * Registers a builder for each scene name and prefab the game loads, and builds their object trees
 * only when a builder runs. Every builder works through Object, which walks a slash-separated
 * path, reuses any root or child already there and creates the missing ones. Add<T> and its
 * helpers then attach components and set their inspector values in code. Buttons, sliders and
 * toggles are wired by a target object plus a method name given as a string. The level table is
 * built in order, and each level's unlock requirement points at an earlier entry by its index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>The scene table: builds, in code, each scene the scripts load by name and each prefab they
/// load, with the objects and inspector values the scripts use.</summary>
public static partial class Scenes
{
	/// <summary>
	/// The lambdas and method groups passed here build nothing yet; each one runs only when Engine
	/// invokes it for its scene or prefab name.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene (SceneManager.preSplashScreen, () => Add<SplashScreenOnlyLoading> ("SplashScreenOnlyLoading"));
		Engine.AddScene (SceneManager.splashScreen, () => Add<SplashScreen> ("SplashScreen"));
		Engine.AddScene (SceneManager.secondSplashScreen, () => {
			Label ("Panel/Label", "Loading...");
			LevelList ();
			Add<InfoFeedback> ("InfoFeedback");
			// Both components land on one GameObject, because the second Add finds the
			// "SocialController" object the first one created.
			Add<SocialControllerPro> ("SocialController").screenShotController = Add<ScreenShotController> ("SocialController");
			Add<SecondSplashScreen> ("SecondSplashScreen").initializer = Add<PrefsInitializer> ("SecondSplashScreen");
		});
		Engine.AddScene (SceneManager.backendConnector, () => {
			Label ("MainPanel/DownloadStateLabel", "Connecting...");
			Add<BrainCloudConnect> ("BrainCloudConnect");
			Add<BrainCloudStats> ("BrainCloudStats");
		});
		Engine.AddScene (SceneManager.mainMenu, MainMenu);
		Engine.AddScene (SceneManager.settings, Settings);
		Engine.AddPrefab ("FeedbackGUI", FeedbackGUI);
		RegisterLevels ();
		RegisterDeveloper ();
	}

	static void MainMenu ()
	{
		// The character list is built before the menu, so scripts on the menu can already find the
		// MainCharactersSingleton object.
		CharacterList ();
		GameObject menu = Object ("MainMenu");
		MainMenuController controller = menu.AddComponent<MainMenuController> ();
		// gc and ep are kept so that the leaderboards and Everyplay buttons send their messages to
		// these objects rather than to the menu.
		GameObject gc = Add<GCDisplayManager> ("MainMenu/GCDisplayManager").gameObject;
		GameObject ep = Add<EPHelper> ("MainMenu/EPHelper").gameObject;
		Label ("MainMenu/Buttons/TapToPlay/Pulse/Label", "Tap to play").gameObject.AddComponent<LocalizationFontChange> ();
		Button ("MainMenu/Buttons/TapToPlay", menu, "goToCatCustomization");
		Button ("MainMenu/Buttons/Settings", menu, "goToSettings");
		Button ("MainMenu/Buttons/FacebookAnimation/Facebook", menu, "shareFacebook");
		Button ("MainMenu/Buttons/TwitterAnimation/Twitter", menu, "shareTwitter");
		Button ("MainMenu/Buttons/LeaderboardsAnimation/Leaderboards", gc, "showLeaderboards");
		Button ("MainMenu/Buttons/Everyplay", ep, "everyplayLink");
		// The label and the button on the next line share one object, since both calls resolve the
		// same path.
		controller.freeVersion = Label ("MainMenu/Buttons/FreeVersionAnimation/MoreGames", "");
		Button ("MainMenu/Buttons/FreeVersionAnimation/MoreGames", menu, "buyFullTouch");

		RewardPopup reward = RewardPanel ("MainMenu/RewardPopup");
		Button ("MainMenu/RewardPopup/Share", menu, "shareFacebook");
		controller.rewardPopup = reward;
		// Passing null makes every popup button send hidePopup to the popup's own object.
		SocialPopupController social = SocialPopup ("MainMenu/SocialPopup", null, "hidePopup");
		controller.socialPopup = social;

		MusicPlayer music = Add<MusicPlayer> ("Music");
		music.gameObject.AddComponent<AudioSource> ();
		music.clipName = "Menu";
		DJMusicController dj = Add<DJMusicController> ("DJ");
		// The `as` cast leaves the clip null if the loaded resource is not an AudioClip.
		dj.gameObject.AddComponent<AudioSource> ().clip = Resources.Load ("Music/DJ") as AudioClip;
		dj.musicPlayer = music;
	}

	/// <summary>The settings screen: sound and music sliders, the quality switch, the replays checkbox.</summary>
	static void Settings ()
	{
		SettingsController settings = Add<SettingsController> ("Settings");
		settings.GameSensitivityEnabled = false;
		settings.GameSound = Slider ("Settings/Sound");
		settings.GameMusic = Slider ("Settings/Music");

		settings.GameQuality = Add<SettingsGUIReceiverParent> ("Settings/Quality");
		SettingsGUIReceiverTextField quality = Add<SettingsGUIReceiverTextField> ("Settings/Quality/Field");
		quality.label = Label ("Settings/Quality/Field/Label", "");
		// Builds one white TextFieldData for each key, kept in the order low, medium, high.
		quality.Data = new[] { "low", "medium", "high" }.Select (key => new SettingsGUIReceiverTextField.TextFieldData { LocalizationKey = key, color = Color.white }).ToArray ();
		Button ("Settings/Quality/Field", quality.gameObject, "switchTextFieldValue");

		settings.GameEveryplay = Add<SettingsGUIReceiverParent> ("Settings/Replays");
		UIToggle toggle = Add<UIToggle> ("Settings/Replays/Checkbox");
		// The toggle and its receiver sit on the same Checkbox object, and the toggle calls
		// toggleCheckBox on it.
		toggle.eventReceiver = Add<SettingsGUIReceiverCheckbox> ("Settings/Replays/Checkbox").gameObject;
		toggle.functionName = "toggleCheckBox";

		Add<SettingsEveryplayTurnOff> ("Settings/Replays/EveryplayLogo");
		Button ("Settings/Exit", settings.gameObject, "exit");
	}

	/// <summary>The popup that tells a share's outcome, with its reward; each button sends method to
	/// target (the popup itself when target is null).</summary>
	static SocialPopupController SocialPopup (string path, GameObject target, string method)
	{
		SocialPopupController social = Add<SocialPopupController> (path);
		social.SocialInfoPopupAnimation = Panel (path + "/Popup");
		social.PopupText = Label (path + "/Popup/Text", "");
		social.PopupTextCongratulations = Label (path + "/Popup/Congratulations", "Congratulations!");
		social.PopupTextEarned = Label (path + "/Popup/Earned", "You earned");
		social.PopupTextRewardValue = Label (path + "/Popup/RewardValue", "");
		social.GoldSprite = Sprite (path + "/Popup/Gold", "gold");
		social.GemSprite = Sprite (path + "/Popup/Gems", "gem");
		// This has to run before the buttons are made, so that all four of them get a non-null
		// target.
		target = target ?? social.gameObject;
		social.YesButtonAnimation = PopupButton (path + "/Yes", target, method);
		social.NoButtonAnimation = PopupButton (path + "/No", target, method);
		social.OkButtonAnimation = PopupButton (path + "/Ok", target, method);
		social.CloseButtonAnimation = PopupButton (path + "/Close", target, method);
		return social;
	}

	/// <summary>A reward's popup: the amount, gold or gems, and a close button.</summary>
	static RewardPopup RewardPanel (string path)
	{
		RewardPopup reward = Add<RewardPopup> (path);
		reward.panelAnimation = Panel (path);
		reward.RewardValue = Label (path + "/Value", "");
		reward.GoldObject = Sprite (path + "/Gold", "gold").gameObject;
		reward.GemsObject = Sprite (path + "/Gems", "gem").gameObject;
		Button (path + "/Close", reward.gameObject, "closeRewardPanel");
		return reward;
	}

	static SettingsGUIReceiverParent Slider (string path)
	{
		SettingsGUIReceiverParent parent = Add<SettingsGUIReceiverParent> (path);
		UISlider slider = Add<UISlider> (path + "/Slider");
		// The slider and its receiver share the path + "/Slider" object, while the returned parent
		// sits one level up.
		slider.eventReceiver = Add<SettingsGUIReceiverSlider> (path + "/Slider").gameObject;
		slider.functionName = "setSliderValueTouch";
		return parent;
	}

	/// <summary>The characters: a few plain entries, the first one free.</summary>
	static void CharacterList ()
	{
		// Returns early if the singleton already exists, so building the menu scene again adds no
		// second MainCharacters.
		if (GameObject.Find ("MainCharactersSingleton") != null) return;
		MainCharacters characters = Add<MainCharacters> ("MainCharactersSingleton");
		characters.characters = new List<CharacterData> ();
		string[] names = { "Piglet", "Spot", "Mini" };
		// Prices grow with the index: i = 1 ("Spot") costs 500 gold and 5 gems, and only i = 0
		// passes true as StuffParams' third argument, which makes "Piglet" the free entry.
		for (int i = 0; i < names.Length; i++)
			characters.characters.Add (new CharacterData {
				displayName = names[i], gold = i * 500, gems = i * 5, scale = 1f, mass = 1f, cameraDistance = 5f, lookatHeight = 1f,
				characterPrefab = Resources.Load ("Characters/Player") as GameObject,
				stats = new WalkingStatsSerializable { canDoubleJump = true, ACCELERATION = 30f }, attackStats = new AttackPlayerStatsSerial { range = 1.5f, force = 300f, attackSphereRadius = 0.5f, timeBetweenAttacks = 0.5f },
				boostStats = new BoostStatsSerializable { boostParticlesPrefab = Resources.Load ("Effects/BoostParticles") as GameObject, BOOST_DURATION = 5f, soundOnBoost = new AnimationSoundSerialized { useGroup = true, group = "boost" } },
				prefsParams = new StuffParams (PrefsKeys.StuffType.Character, i, i == 0), materials = new Material[0]
			});
	}

	/// <summary>The feedback popup and loading bar that InfoFeedback shows over any scene.</summary>
	static GameObject FeedbackGUI ()
	{
		InfoFeedbackGUI gui = Add<InfoFeedbackGUI> ("FeedbackGUI");
		gui.loadingPanelAnimation = Panel ("FeedbackGUI/GUI/Loading");
		gui.popupPanelAnimation = Panel ("FeedbackGUI/GUI/PanelAnimation");
		gui.mainTitle = Label ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Title", "");
		gui.generalInfo = Label ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Info", "");
		gui.goldContainer = Object ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Gold");
		gui.goldValue = Label ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Gold/Value", "");
		gui.gemsContainer = Object ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Gems");
		gui.gemsValue = Label ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Gems/Value", "");
		Button ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Close", gui.gameObject, "hideFeedbackButtonCall");
		Button ("FeedbackGUI/GUI/PanelAnimation/GUI/PopupGUI/Ok", gui.gameObject, "hideFeedbackButtonCall");

		InHouseAdGUIController ads = Add<InHouseAdGUIController> ("FeedbackGUI/GUI/InHouseAds");
		gui.inHouseAds = ads;
		ads.inHouseAdPanelAnimation_Interstitial = Panel ("FeedbackGUI/GUI/InHouseAds/Interstitial");
		ads.adGraphicsInterstitial = Add<UITexture> ("FeedbackGUI/GUI/InHouseAds/Interstitial/Picture");
		Button ("FeedbackGUI/GUI/InHouseAds/Interstitial/Picture", ads.gameObject, "inHouseAdPressed_Interstitial");
		Button ("FeedbackGUI/GUI/InHouseAds/Interstitial/Close", ads.gameObject, "hideInHouseAdInterstitial");
		InHouseAdBanner banner = Add<InHouseAdBanner> ("FeedbackGUI/GUI/InHouseAds/Banner");
		banner.banner = new InHouseAdBanner.BannerElements { bannerAnimation = Panel ("FeedbackGUI/GUI/InHouseAds/Banner/Panel"), bannerTexture = Add<UITexture> ("FeedbackGUI/GUI/InHouseAds/Banner/Panel/Picture") };
		Button ("FeedbackGUI/GUI/InHouseAds/Banner/Panel/Picture", gui.gameObject, "inHouseAdBannerPressed");
		Action ("FeedbackGUI/GUI/InHouseAds/Banner/Panel/Close", () => InHouseAdController.Instance.closeBanner ());
		return gui.gameObject;
	}

	/// <summary>The level list: the street map, then the house and garden levels.</summary>
	static void LevelList ()
	{
		// AddRange appends to the list the Levels component already holds, so that list must exist
		// as soon as the component is added.
		Add<Levels> ("Levels").levels.AddRange (LevelTable ());
	}
	/// <summary>Each level with its gem price and what else opens it: stars (and time challenges) on an
	/// earlier level.</summary>
	static List<LevelData> LevelTable ()
	{
		List<LevelData> levels = new List<LevelData> ();
		// A requiredLevel of -1 gives null unlockRequirements; Street is the only entry built that
		// way.
		Level (levels, "Street", PrefsKeys.LevelType.Map, 0, 0, 0, -1, 0);
		// Warehouse points at entry 0 with 0 stars, so it still gets a requirements object, and
		// its third argument is 0.
		Level (levels, "Warehouse", PrefsKeys.LevelType.House, 0, 0, 0, 0, 0);
		// Crossroads needs entry 1 (Warehouse) with 1 star; since requiredStars > 0, the third
		// argument becomes 1.
		Level (levels, "Crossroads", PrefsKeys.LevelType.House, 1, 0, 15, 1, 1);
		Level (levels, "Crossroads 2", PrefsKeys.LevelType.House, 1, 1, 20, 2, 2);
		Level (levels, "Forest", PrefsKeys.LevelType.House, 2, 0, 25, 3, 2);
		Level (levels, "Forest 2", PrefsKeys.LevelType.House, 2, 1, 30, 4, 2);
		// The garden levels link back to Warehouse (index 1) rather than to one another at first,
		// and then chain through 6 and 7.
		Level (levels, "Farm 1", PrefsKeys.LevelType.Garden, 0, 0, 10, 1, 1);
		Level (levels, "Farm 2", PrefsKeys.LevelType.Garden, 1, 0, 15, 6, 2);
		Level (levels, "Garden 3", PrefsKeys.LevelType.Garden, 2, 0, 20, 7, 3);
		return levels;
	}
	/// <summary>
	/// requiredLevel indexes the entries added so far, so it must be below levels.Count; a later or
	/// missing index throws ArgumentOutOfRangeException.
	/// </summary>
	static void Level (List<LevelData> levels, string name, PrefsKeys.LevelType type, int number, int part, int gems, int requiredLevel, int requiredStars)
	{
		LevelParams p = new LevelParams (type, number, part);
		// sceneName comes from the LevelParams string, so the scene a level loads follows its
		// type, number and part, not its display name.
		levels.Add (new LevelData {
			displayName = name, sceneName = p.makeString (), levelParams = p, gems = gems,
			pointsOneStar = 40, pointsTwoStar = 100, pointsThreeStar = 250,
			pointsStartGivingGold = 20, pointsForOneGold = 5, gemsOneStar = 1, gemsTwoStar = 2, gemsThreeStar = 3,
			unlockRequirements = requiredLevel < 0 ? null : new LevelUnlockRequirments (levels[requiredLevel].levelParams, requiredStars, requiredStars > 0 ? 1 : 0)
		});
	}

	// ---- building blocks ----

	/// <summary>The object at a path of names, made with its missing parents.</summary>
	static GameObject Object (string path)
	{
		Transform parent = null;
		GameObject go = null;
		// Tracing "Level/Piglet/Apple": "Level" is looked up among the roots, "Piglet" among
		// Level's children and "Apple" among Piglet's, and any segment not found is created.
		foreach (string part in path.Split ('/')) {
			Transform found = parent == null ? RootNamed (part) : parent.Find (part);
			go = found != null ? found.gameObject : new GameObject (part);
			// A new root is left without a parent. A new child is parented with worldPositionStays
			// false, so it keeps a zero local offset under its parent.
			if (found == null && parent != null) go.transform.SetParent (parent, false);
			parent = go.transform;
		}
		return go;
	}
	static Transform RootNamed (string name)
	{
		// When several roots share a name, the first one Engine.Roots yields is the one returned.
		foreach (GameObject root in Engine.Roots ()) if (root.name == name) return root.transform;
		return null;
	}
	/// <summary>
	/// Each call adds a new component, so adding the same type twice on one path leaves two of them
	/// on that object.
	/// </summary>
	static T Add<T> (string path) where T : Component { return Object (path).AddComponent<T> (); }
	static UILabel Label (string path, string text) { UILabel l = Add<UILabel> (path); l.text = text; return l; }
	static UISprite Sprite (string path, string spriteName) { UISprite s = Add<UISprite> (path); s.spriteName = spriteName; return s; }
	/// <summary>An NGUI button: a click sends method to target.</summary>
	static UIButtonMessage Button (string path, GameObject target, string method)
	{
		UIButtonMessage b = Add<UIButtonMessage> (path);
		b.target = target;
		b.functionName = method;
		// NGUI needs a collider on the object to deliver the click that triggers the message.
		b.gameObject.AddComponent<BoxCollider> ();
		return b;
	}
	/// <summary>A panel that PanelAnimationInfo shows and hides; hidden at first.</summary>
	static PanelAnimationInfo Panel (string path)
	{
		PanelAnimationInfo p = Add<PanelAnimationInfo> (path);
		// The panel starts inactive; it appears only when its PanelAnimationInfo or a controller
		// holding it switches it on.
		p.gameObject.SetActive (false);
		return p;
	}
}

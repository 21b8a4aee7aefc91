/*
 * Builds the character customization scene in code. It first makes sure the character list, the
 * accessory list and a social controller exist. It then wires the stage, its four accessory mounts
 * and a zooming camera into CharacterCustomization, and builds the GUI, whose buttons send
 * messages by name to the GUI object. ShopPanel builds the seven-product shop that both this scene
 * and the choose-level scene use. Stuff turns flat name, gold, gems triples into StuffData lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>The customization scene: the character on its stage, the accessories, the buttons, popups and the shop.</summary>
public static partial class Scenes
{
	static void Customization ()
	{
		CharacterList ();
		StuffList ();
		// A SocialControllerPro is added only when none exists; in that case neither it nor a new
		// ScreenShotController is created.
		if (UnityEngine.Object.FindObjectOfType<SocialControllerPro> () == null)
			Add<SocialControllerPro> ("SocialController").screenShotController = Add<ScreenShotController> ("SocialController");

		CharacterCustomizationInitializer stage = Add<CharacterCustomizationInitializer> ("Stage");
		GameObject customizationObject = Object ("Customization");
		CharacterCustomization customization = customizationObject.AddComponent<CharacterCustomization> ();
		customization.characterStage = stage;
		customization.hatMount = Object ("Stage/Hat").transform;
		customization.collarMount = Object ("Stage/Collar").transform;
		customization.glassesMount = Object ("Stage/Glasses").transform;
		customization.shoesMount = Object ("Stage/Shoes").transform;

		Camera camera = Add<Camera> ("Camera");
		// The clip is set as the default clip and is also added under the name zoom, so it can be
		// played either way.
		camera.gameObject.AddComponent<Animation> ().clip = new AnimationClip { name = "zoom" };
		camera.animation.AddClip (camera.animation.clip, "zoom");
		customization.zoom = camera.gameObject.AddComponent<CharacterCustomizationZoom> ();

		CharacterCustomizationGUI gui = Add<CharacterCustomizationGUI> ("GUI");
		customization.gui = gui;
		gui.characterCustomization = customization;
		GameObject g = gui.gameObject;
		// e and gui.elements are the same object, so every field set through e below ends up on
		// the GUI.
		CharacterCustomizationGUI.GUIElements e = gui.elements = new CharacterCustomizationGUI.GUIElements ();
		e.playButtonAnimation = PopupButton ("GUI/Play", g, "play");
		e.PlayLabel = Label ("GUI/Play/Label", "Play");
		Button ("GUI/Back", g, "backToMenu");

		e.arrowsNNameAnimation = Shown ("GUI/ArrowsNName");
		e.DisplayName = Label ("GUI/ArrowsNName/Name", "");
		e.LeftArrowSprite = Sprite ("GUI/ArrowsNName/Previous", "arrow left");
		Button ("GUI/ArrowsNName/Previous", g, "changeItemPrevious");
		e.RightArrowSprite = Sprite ("GUI/ArrowsNName/Next", "arrow right");
		Button ("GUI/ArrowsNName/Next", g, "changeItemNext");

		e.radioButtonsAnimation = Shown ("GUI/Categories");
		// Each message name is the prefix plus the category, for example radioButtonChooseHat, so
		// a new category needs a matching method on the GUI.
		foreach (string category in new[] { "Character", "Hat", "Collar", "Glasses", "Shoes" })
			Button ("GUI/Categories/" + category, g, "radioButtonChoose" + category);

		e.buyButtonAnimation = PopupButton ("GUI/Buy", g, "buyCurrentItem");
		e.BuyLabel = Label ("GUI/Buy/Price", "");
		e.GoldSprite = Sprite ("GUI/Buy/Gold", "gold");
		e.GemSprite = Sprite ("GUI/Buy/Gems", "gem");
		e.shopAnimation = Shown ("GUI/Shop");
		Button ("GUI/Shop", g, "openShop");
		e.takeEverythingOffAnimation = Shown ("GUI/TakeEverythingOff");
		Button ("GUI/TakeEverythingOff", g, "takeEverythingOff");
		e.photoButtonAnimation = PopupButton ("GUI/Photo", g, "photoTouched");
		e.shareFacebookAnimation = Panel ("GUI/Share");
		Button ("GUI/Share/Facebook", g, "facebookShare");
		Button ("GUI/Share/TakePhoto", g, "takePhoto");
		// The share panel's Back button sends photoTouched, the same message as the Photo button.
		Button ("GUI/Share/Back", g, "photoTouched");
		e.loadingPanelAnimation = Panel ("GUI/Loading");
		// Clicking the character on the stage sends CatModelPressed, and the stage's BoxCollider
		// is kept in the elements.
		e.catModelButtonCollider = Button ("Stage", g, "CatModelPressed").GetComponent<BoxCollider> ();

		e.characterStatsPanelAnimation = Shown ("GUI/Stats");
		CharacterStatsController stats = Add<CharacterStatsController> ("GUI/Stats");
		stats.PowerStats = Sprite ("GUI/Stats/Power", "bar");
		stats.JumpStats = Sprite ("GUI/Stats/Boost", "bar");
		stats.SpeedStats = Sprite ("GUI/Stats/Speed", "bar");
		customization.statsController = stats;

		gui.WouldYouLikeToBuyPanelAnimation = Panel ("GUI/BuyCharacter");
		Label ("GUI/BuyCharacter/Question", "Would you like to buy this character?");
		Button ("GUI/BuyCharacter/Yes", g, "BuyCatYesPressed");
		Button ("GUI/BuyCharacter/No", g, "BuyCatNoPressed");

		gui.rewardPopup = RewardPanel ("GUI/RewardPopup");
		gui.socialPopup = SocialPopup ("GUI/SocialPopup", g, "closeSocialPopup");

		e.inAppsGUI = ShopPanel ("InApps", g, "closeShop", Label ("GUI/Resources/Gold", ""), Label ("GUI/Resources/Gems", ""));
	}

	/// <summary>The shop: a panel with a product a row (each shows its title, price and amounts, and asks
	/// the billing for itself), a title and a close button; its controller keeps the screen's gold and
	/// gems labels up to date.</summary>
	static InAppGUIController ShopPanel (string path, GameObject closeTarget, string closeMethod, UILabel gold, UILabel gems)
	{
		// The controller sits on the panel's root and receives the product clicks, while the shop
		// GUI below it starts hidden.
		InAppController inApps = Add<InAppController> (path);
		inApps.Gold = gold;
		inApps.Gems = gems;
		InAppGUIController shop = Add<InAppGUIController> (path + "/GUI");
		HiddenAtStart (path + "/GUI");
		Label (path + "/GUI/Title/TitleLabel", "Shop");
		// Products are numbered 1 to 7 in the paths and message names, and the enum value is one
		// less: InApp_1 gets type 0 and InApp_7 gets type 6.
		for (int i = 1; i <= 7; i++) {
			string product = path + "/GUI/Scroll View/UIGrid/InApp_" + i;
			InAppData data = Add<InAppData> (product);
			data.Type = (InAppValues.InAppType)(i - 1);
			data.InAppGUI = new InAppGUISerialized {
				Title = Label (product + "/Title", ""), Cost = Label (product + "/Cost", ""),
				GemContainer = Label (product + "/Gems/Value", "").transform.parent,
				GoldContainer = Label (product + "/Gold/Value", "").transform.parent
			};
			Object (product + "/NoAdsFrame");
			// The click sends InApp_ plus the number, for example InApp_3, to the InAppController
			// object, not to the shop GUI.
			Button (product, inApps.gameObject, "InApp_" + i);
		}
		Button (path + "/GUI/Close", closeTarget, closeMethod);
		return shop;
	}

	/// <summary>The accessories: a few plain ones of each kind, some free, some for gold, some for gems.</summary>
	static void StuffList ()
	{
		// Returns at once while the singleton exists, so the accessory lists are not rebuilt when
		// the scene opens again.
		if (GameObject.Find ("StuffSingleton") != null) return;
		StuffSingleton stuff = Add<StuffSingleton> ("StuffSingleton");
		// Each kind gets three items: the first free (0, 0), the second priced in gold and the
		// third in gems.
		stuff.hats = Stuff (PrefsKeys.StuffType.Hat, "Magic Hat", 0, 0, "Pirate Hat", 300, 0, "Viking Helmet", 0, 30);
		stuff.collars = Stuff (PrefsKeys.StuffType.Collar, "Red Collar", 0, 0, "Gold Chain", 500, 0, "Gem Collar", 0, 25);
		stuff.glasses = Stuff (PrefsKeys.StuffType.Glasses, "Nerd", 0, 0, "Stars", 200, 0, "Kanye", 0, 40);
		stuff.shoes = Stuff (PrefsKeys.StuffType.Shoes, "Sneakers", 0, 0, "Sport", 400, 0, "Fins", 0, 50);
	}
	static List<StuffData> Stuff (PrefsKeys.StuffType type, params object[] entries)
	{
		List<StuffData> list = new List<StuffData> ();
		// Entries are read as triples, and i / 3 is the item's index within its kind, so i = 0, 3
		// and 6 give 0, 1 and 2. A count not divisible by three makes entries[i + 1] or entries[i
		// + 2] throw, and a price boxed as anything but int fails its cast.
		for (int i = 0; i < entries.Length; i += 3)
			list.Add (new StuffData {
				displayName = (string)entries[i], gold = (int)entries[i + 1], gems = (int)entries[i + 2],
				Prefab = Resources.Load ("Stuff/Accessory"), prefsParams = new StuffParams (type, i / 3, false)
			});
		return list;
	}

	/// <summary>A panel that is shown when the scene starts.</summary>
	static PanelAnimationInfo Shown (string path) { return Add<PanelAnimationInfo> (path); }
}

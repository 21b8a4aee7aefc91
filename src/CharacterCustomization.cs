using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The customization screen's logic behind CharacterCustomizationGUI: the categories (character,
/// hat, collar, glasses, shoes) are browsed item by item; an owned item is worn at once, another
/// shows its price and is bought with gold or gems (too little opens the shop); a character asks
/// yes or no first. The worn items are saved as the selected stuff, the owned ones as stuff params.
/// </summary>
public class CharacterCustomization : MonoBehaviour, SocialControllerInterface {

	public CharacterCustomizationGUI gui;
	public CharacterCustomizationInitializer characterStage;
	public CharacterStatsController statsController;
	public CharacterCustomizationZoom zoom;
	public Transform hatMount;
	public Transform collarMount;
	public Transform glassesMount;
	public Transform shoesMount;

	private PrefsKeys.StuffType category = PrefsKeys.StuffType.Character;
	private int index;
	private bool photoMode = false;
	private SocialRewardController.socialRewardData pendingReward;
	private Dictionary<PrefsKeys.StuffType, GameObject> worn = new Dictionary<PrefsKeys.StuffType, GameObject> ();

	void Start () {
		PrefsInitializer.initializeCats ();
		MainCharacters.Instance.loadDataFromPrefs ();
		StuffSingleton.Instance.loadDataFromPrefs ();
		foreach (PrefsKeys.StuffType type in new PrefsKeys.StuffType[] { PrefsKeys.StuffType.Hat, PrefsKeys.StuffType.Collar, PrefsKeys.StuffType.Glasses, PrefsKeys.StuffType.Shoes }) {
			int selected = PrefsKeys.getSelectedStuff (type, -1);
			if (selected >= 0 && selected < getList (type).Count) {
				showStuff (type, selected);
			}
		}
		index = PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Character, 0);
		gui.showCatButton (true);
		gui.showFacebookShareButton (false);
		// The level's upgrade popup sends the player here to buy the character it offers.
		if (PrefsKeys.getForceingCharacterUpgrade ()) {
			PrefsKeys.setForceingCharacterUpgrade (false);
			index = PrefsKeys.getCharacterForceToBuyIndex ();
			refresh ();
			buyCurrentItem ();
			return;
		}
		refresh ();
	}

	private List<StuffData> getList (PrefsKeys.StuffType type) {
		switch (type) {
		case PrefsKeys.StuffType.Hat: return StuffSingleton.Instance.hats;
		case PrefsKeys.StuffType.Collar: return StuffSingleton.Instance.collars;
		case PrefsKeys.StuffType.Glasses: return StuffSingleton.Instance.glasses;
		default: return StuffSingleton.Instance.shoes;
		}
	}

	private Transform getMount (PrefsKeys.StuffType type) {
		switch (type) {
		case PrefsKeys.StuffType.Hat: return hatMount;
		case PrefsKeys.StuffType.Collar: return collarMount;
		case PrefsKeys.StuffType.Glasses: return glassesMount;
		default: return shoesMount;
		}
	}

	private int itemCount {
		get { return category == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters.Count : getList (category).Count; }
	}

	private StuffParams currentParams {
		get { return category == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters[index].prefsParams : getList (category)[index].prefsParams; }
	}

	private string currentName {
		get { return category == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters[index].displayName : getList (category)[index].displayName; }
	}

	private int currentGold {
		get { return category == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters[index].gold : getList (category)[index].gold; }
	}

	private int currentGems {
		get { return category == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters[index].gems : getList (category)[index].gems; }
	}

	/// <summary>Shows the current item: its model, name, arrows, stats and price, and wears it when owned.</summary>
	private void refresh () {
		index = Mathf.Clamp (index, 0, itemCount - 1);
		bool owned = currentParams.unlocked;
		if (category == PrefsKeys.StuffType.Character) {
			showCharacter (index);
			if (owned) {
				PrefsKeys.setSelectedStuff (PrefsKeys.StuffType.Character, index);
			}
			gui.showPlay (owned);
		} else {
			showStuff (category, index);
			if (owned) {
				PrefsKeys.setSelectedStuff (category, index);
			}
			gui.showPlay (true);
		}
		gui.changeDisplayName (currentName);
		gui.showLeftArrow (index > 0);
		gui.showRightArrow (index < itemCount - 1);
		gui.setPrice (currentGold > 0, currentGold > 0 ? currentGold : currentGems);
		gui.showPrice (!owned);
	}

	private void showCharacter (int number) {
		foreach (Transform shown in characterStage.transform) {
			if (shown.name == "character") {
				Destroy (shown.gameObject);
			}
		}
		characterStage.InitializeCharacter (MainCharacters.Instance.characters[number]);
		statsController.setStatsFromCharacter (MainCharacters.Instance.characters[number]);
	}

	private void showStuff (PrefsKeys.StuffType type, int number) {
		GameObject shown;
		if (worn.TryGetValue (type, out shown) && shown != null) {
			Destroy (shown);
		}
		worn[type] = getMount (type).gameObject.AddComponent<StuffCustomizationInitializer> ().InitializeStuff (getList (type)[number]);
	}

	public void changeItemPrevious () {
		if (index > 0) {
			index--;
			refresh ();
		}
	}

	public void changeItemNext () {
		if (index < itemCount - 1) {
			index++;
			refresh ();
		}
	}

	private void choose (PrefsKeys.StuffType type) {
		leaveUnownedItem ();
		category = type;
		index = Mathf.Max (0, PrefsKeys.getSelectedStuff (type, 0));
		refresh ();
	}

	/// <summary>An item or character tried on but not bought makes way again for the worn one when its
	/// category is left.</summary>
	private void leaveUnownedItem () {
		if (currentParams.unlocked) {
			return;
		}
		if (category == PrefsKeys.StuffType.Character) {
			showCharacter (Mathf.Max (0, PrefsKeys.getSelectedStuff (category, 0)));
			return;
		}
		GameObject shown;
		if (worn.TryGetValue (category, out shown) && shown != null) {
			Destroy (shown);
		}
		int selected = PrefsKeys.getSelectedStuff (category, -1);
		if (selected >= 0) {
			showStuff (category, selected);
		}
	}

	public void radioButtonChooseCharacter () { choose (PrefsKeys.StuffType.Character); }
	public void radioButtonChooseHat () { choose (PrefsKeys.StuffType.Hat); }
	public void radioButtonChooseCollar () { choose (PrefsKeys.StuffType.Collar); }
	public void radioButtonChooseGlasses () { choose (PrefsKeys.StuffType.Glasses); }
	public void radioButtonChooseShoes () { choose (PrefsKeys.StuffType.Shoes); }

	/// <summary>An owned item is not bought again; a character asks yes or no before it is bought.</summary>
	public void buyCurrentItem () {
		if (currentParams.unlocked) {
			return;
		}
		if (category == PrefsKeys.StuffType.Character) {
			gui.showWouldYouLikeToBuyPopup (true);
		} else {
			buy ();
		}
	}

	public void BuyCatYesPressed () {
		gui.showWouldYouLikeToBuyPopup (false);
		buy ();
	}

	public void BuyCatNoPressed () {
		gui.showWouldYouLikeToBuyPopup (false);
	}

	/// <summary>Pays the gold price, or the gem price when the item has no gold price; too little opens the shop.</summary>
	private void buy () {
		int gold = currentGold;
		int gems = gold > 0 ? 0 : currentGems;
		if (PrefsKeysMain.getGold () < gold || PrefsKeysMain.getGems () < gems) {
			openShop ();
			return;
		}
		PrefsKeysMain.setGold (PrefsKeysMain.getGold () - gold);
		PrefsKeysMain.setGems (PrefsKeysMain.getGems () - gems);
		currentParams.unlocked = true;
		if (category == PrefsKeys.StuffType.Character) {
			MainCharacters.Instance.saveCharacterPrefs (index);
		} else {
			StuffSingleton.Instance.saveStuffPrefs (index, category);
		}
		AnalyticsController.reportBuy (category.ToString (), currentName);
		refresh ();
	}

	public void takeEverythingOff () {
		foreach (KeyValuePair<PrefsKeys.StuffType, GameObject> item in worn) {
			if (item.Value != null) {
				Destroy (item.Value);
			}
			PrefsKeys.setSelectedStuff (item.Key, -1);
		}
		worn.Clear ();
	}

	public void CatModelPressed () {
		InteractionAnimationManager animations = characterStage.getInteractionAnimationManager ();
		if (animations != null) {
			animations.playHitAnimation ();
		}
	}

	/// <summary>The photo button switches photo mode: the camera zooms in and only the share button stays.</summary>
	public void photoTouched () {
		photoMode = !photoMode;
		gui.showPhotoMode (photoMode);
		gui.showPlay (!photoMode && MainCharacters.Instance.characters[PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Character, 0)].prefsParams.unlocked);
		if (zoom != null) {
			zoom.zoom (photoMode);
		}
	}

	public void takePhoto () {
		ScreenShotController.Instance.captureScreenShot ();
	}

	public void facebookShare () {
		AnalyticsController.reportFacebookShareClicked (Application.loadedLevelName);
		pendingReward = SocialRewardController.getReward ();
		SocialControllerPro.Instance.setReceiver (this);
		SocialControllerPro.Instance.postFBScreenShot (GlobalURLs.getGameLinkWithPlatform (), Localization.Get ("facebook title"), Localization.Get ("facebook description"), GlobalURLs.PROMO_SCREEN_LINK, true);
	}

	public void closeSocialPopup () {
		gui.hideSocialInfoPopup ();
	}

	public void openShop () {
		gui.showInApps (true);
		gui.showPlay (false);
	}

	public void closeShop () {
		gui.showInApps (false);
		refresh ();
	}

	public void play () {
		Application.LoadLevel (SceneManager.chooseLevel);
	}

	public void backToMenu () {
		Application.LoadLevel (SceneManager.mainMenu);
	}

	public void authorizationFailed () {
		gui.authorizationFailed ();
	}

	/// <summary>A post made while a share reward was pending grants it and shows what it gave.</summary>
	public void postSuccess () {
		AnalyticsController.reportFacebookShareSuccess (Application.loadedLevelName);
		gui.postSuccess ();
		if (pendingReward != null) {
			SocialRewardController.socialRewardData reward = SocialRewardController.grantCurrentReward ();
			pendingReward = null;
			gui.showRewardPopup (reward.RewardInGold, reward.RewardValue);
		}
	}

	public void postCanceled () {
		gui.postCanceled ();
	}

	public void postFailed () {
		gui.postFailed ();
	}
}

/*
 * Builds the choose-level scene in code. It makes sure a level list exists and adds the
 * controller. It then makes one button for each of nine house groups, pairing the i-th group name
 * with the i-th entry of LevelTable. Each button carries a ChooseLevelData and a ChooseLevelInfo
 * script, three hidden stars and a record label, and clicking it calls chooseLevel with that
 * button's level. The unlock popup, the level-required popup and the shop are built last and
 * handed to the same controller, whose methods the buttons reach by name or through ClickAction
 * lambdas.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>The choose-level scene: a button a level, grouped by house, the unlock and time-challenge
/// popups, the shop, back to customization.</summary>
public static partial class Scenes
{
	static void ChooseLevel ()
	{
		// The level list is built only when no object named Levels is found, so it is not built a
		// second time when another scene has already made it.
		if (GameObject.Find ("Levels") == null) LevelList ();
		ChooseLevelController choose = Add<ChooseLevelController> ("ChooseLevel");
		GameObject c = choose.gameObject;
		choose.backgroundAnimation = Panel ("ChooseLevel/Background");
		choose.shopButtonAnimation = Shown ("ChooseLevel/Shop");
		Button ("ChooseLevel/Shop", c, "showShop");
		choose.backButtonAnimation = Shown ("ChooseLevel/Back");
		Button ("ChooseLevel/Back", c, "backToCatCustomization");

		// Order matters here. Index i picks both the animation field assigned after the loop (0 is
		// the street, 8 the third garden) and table[i], so LevelTable must return at least nine
		// entries or table[i] throws.
		string[] groups = { "Street", "House1", "House2Floor1", "House2Floor2", "House3Floor1", "House3Floor2", "House1Garden", "House2Garden", "House3Garden" };
		PanelAnimationInfo[] panels = new PanelAnimationInfo[groups.Length];
		List<LevelData> table = LevelTable ();
		for (int i = 0; i < groups.Length; i++) {
			string path = "ChooseLevel/Levels/" + groups[i];
			panels[i] = Shown (path);
			// level is declared inside the loop body, so each button's lambda captures that
			// iteration's level rather than the last one.
			LevelParams level = table[i].levelParams;
			ChooseLevelData data = Add<ChooseLevelData> (path + "/" + level.makeString ());
			data.level = level;
			data.buttonSprite = Sprite (path + "/" + level.makeString (), "level circle");
			data.buttonSprite.gameObject.AddComponent<UIButton> ();
			data.pulseAnimation = new AnimationClip { name = "pulse", wrapMode = WrapMode.Loop };
			data.houseNumber = Label (path + "/" + level.makeString () + "/Name", table[i].displayName);
			data.levelIcon = Sprite (path + "/" + level.makeString () + "/Icon", "level " + level.type.ToString ().ToLower ());
			data.stars = Object (path + "/" + level.makeString () + "/Stars").transform;
			ChooseLevelInfo info = Add<ChooseLevelInfo> (path + "/" + level.makeString ());
			info.level = level;
			info.stars = new UISprite[3];
			// The three stars map indices 0 to 2 to Star1 to Star3, and each starts disabled.
			for (int s = 0; s < 3; s++) {
				info.stars[s] = Sprite (path + "/" + level.makeString () + "/Stars/Star" + (s + 1), "star");
				info.stars[s].enabled = false;
			}
			info.record = Label (path + "/" + level.makeString () + "/Record", "");
			// The button path is the group path plus makeString, the same string RegisterLevels
			// uses as the level's scene name.
			Action (path + "/" + level.makeString (), () => choose.chooseLevel (level));
		}
		choose.streetAnimation = panels[0];
		choose.house1Animation = panels[1];
		choose.house2Floor1Animation = panels[2];
		choose.house2Floor2Animation = panels[3];
		choose.house3Floor1Animation = panels[4];
		choose.house3Floor2Animation = panels[5];
		choose.house1GardenAnimation = panels[6];
		choose.house2GardenAnimation = panels[7];
		choose.house3GardenAnimation = panels[8];

		UnlockLevelPopup unlock = UnlockPopup ("ChooseLevel/Unlock");
		// The lambdas read the popup's fields when the button is clicked, so they act on whatever
		// level the popup was last filled with, not on values from build time.
		Action ("ChooseLevel/Unlock/GUI/Buy", () => choose.buyCurrentLevel (unlock.gemsToUnlock, unlock.levelToUnlcok));
		Action ("ChooseLevel/Unlock/GUI/UnlockRequirements", () => choose.getTimeChallengeForThisLevel (unlock.levelRequired));
		Button ("ChooseLevel/Unlock/GUI/Close", c, "closeUnlockLevelPopup");
		choose.unlockLevelPopup = unlock;

		LevelRequiredPopup required = Add<LevelRequiredPopup> ("ChooseLevel/LevelRequired");
		HiddenAtStart ("ChooseLevel/LevelRequired");
		required.mainText = Label ("ChooseLevel/LevelRequired/Text", "");
		Action ("ChooseLevel/LevelRequired/Yes", () => choose.startSelectedLevelWithTimeChallenge (required.levelTimeChallenge));
		Button ("ChooseLevel/LevelRequired/No", c, "hidePreviousTimeChallengePopup");
		choose.levelRequiredPopup = required;

		// The gold and gems labels are created here under ChooseLevel/Resources, and the shop's
		// InAppController keeps them updated.
		choose.inAppController = ShopPanel ("InApps", c, "closeShop", Label ("ChooseLevel/Resources/Gold", ""), Label ("ChooseLevel/Resources/Gems", ""));
	}

	/// <summary>The locked level's popup: the level it needs, its price in gems, buy and close buttons.</summary>
	static UnlockLevelPopup UnlockPopup (string path)
	{
		UnlockLevelPopup unlock = Add<UnlockLevelPopup> (path);
		HiddenAtStart (path);
		unlock.levelIconHouse = Sprite (path + "/GUI/UnlockRequirements/LevelIcon/House", "house");
		unlock.levelIconGarden = Sprite (path + "/GUI/UnlockRequirements/LevelIcon/Garden", "garden");
		unlock.levelIconFloor1 = Sprite (path + "/GUI/UnlockRequirements/LevelIcon/Floor1", "floor 1");
		unlock.levelIconFloor2 = Sprite (path + "/GUI/UnlockRequirements/LevelIcon/Floor2", "floor 2");
		unlock.levelNumber = Sprite (path + "/GUI/UnlockRequirements/LevelIcon/Number", "");
		Label (path + "/GUI/UnlockRequirements/LevelIcon/In", "in");
		Label (path + "/GUI/UnlockRequirements/Or", "or");
		Label (path + "/GUI/UnlockRequirements/Stars/Score", "score");
		unlock.levelToUnlockName = Label (path + "/GUI/Name", "");
		unlock.levelToUnlockCost = Label (path + "/GUI/Buy/Cost", "");
		Label (path + "/GUI/Buy/UnlockNow", "Unlock now!");
		// An empty array rather than null, so a loop over the pictures finds none.
		unlock.pictures = new PopupInfo.PopupPictures[0];
		return unlock;
	}
}

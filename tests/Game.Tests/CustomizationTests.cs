/*
 * Exercises the character customization screen: buying hats, glasses and characters with gold or
 * gems, the shop's in-app purchases and their rewards, taking items off, and the photo share
 * reward. Each test reaches the screen through a fresh launch and checks both the saved prefs and
 * the scene objects, and some relaunch to see what persists.
 */
using UnityEngine;
using Xunit;

public class CustomizationTests : GameTest
{
	void ToCustomization ()
	{
		Launch ();
		Run ("frames 10", "press MainMenu/Buttons/TapToPlay", "frames 3");
		Assert.Equal (SceneManager.catCustomization, Application.loadedLevelName);
	}

	/// <summary>
	/// Throws if the object or its UILabel is absent, so call it only on paths that must exist.
	/// </summary>
	string Label (string path) { return GameObject.Find (path).GetComponent<UILabel> ().text; }

	[Fact]
	public void AHatBoughtWithGoldIsWornAndStillWornAfterARestart ()
	{
		PrefsKeysMain.setGold (1000);
		ToCustomization ();
		// Next moves from hat 0 to hat 1, which costs 300 gold: 1000 leaves 700.
		Run ("press GUI/Categories/Hat", "press GUI/ArrowsNName/Next");
		Assert.Equal ("300", Label ("GUI/Buy/Price"));
		Run ("press GUI/Buy", "frames 10");
		Assert.Equal (700, PrefsKeysMain.getGold ());
		Assert.True (PrefsKeys.getStuffParams (PrefsKeys.StuffType.Hat, 1).unlocked);
		// The default -1 differs from the expected 1, so the assert cannot pass by falling back to
		// the default when nothing was saved.
		Assert.Equal (1, PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Hat, -1));
		Assert.Null (GameObject.Find ("GUI/Buy"));

		ToCustomization ();
		Assert.Equal ("700", Label ("GUI/Resources/Gold"));
		Assert.Equal (1, GameObject.Find ("Stage/Hat").transform.childCount);
		Run ("press GUI/Categories/Hat", "frames 10");
		// After the restart the worn hat is the one the category shows, compared by name with the
		// Stage/Hat child.
		Assert.Equal (Label ("GUI/ArrowsNName/Name"), GameObject.Find ("Stage/Hat").transform.GetChild (0).name);
		Assert.Null (GameObject.Find ("GUI/Buy"));
	}

	[Fact]
	public void TheShopIsUnpaidUnlessTheBillingReportsAPayment ()
	{
		ToCustomization ();
		// Without a reported payment the item gives nothing: gems stay 0, ads stay on and the log
		// says "not paid".
		Run ("press GUI/Shop", "frames 10", "press InApps/GUI/Scroll View/UIGrid/InApp_2", "frames 5");
		Assert.Equal (0, PrefsKeysMain.getGems ());
		Assert.True (PrefsKeysMain.getAdsEnabled ());
		Assert.Contains ("not paid", Log);

		// Once the payment is completed, the reward arrives: InApp_2_Gems gems, ads switched off
		// and one in-app counted.
		PurchaseHelper.Complete (InAppValues.InApp_2_Key);
		Run ("wait 1");
		Assert.Equal (InAppValues.InApp_2_Gems, PrefsKeysMain.getGems ());
		Assert.False (PrefsKeysMain.getAdsEnabled ());
		Assert.Equal (1, PrefsKeysMain.getInapsBought ());
		Assert.Equal (InAppValues.InApp_2_Gems.ToString (), Label ("GUI/Resources/Gems"));
		Assert.NotNull (GameObject.Find ("FeedbackGUI(Clone)/GUI/PanelAnimation"));
		const string close = "FeedbackGUI(Clone)/GUI/PanelAnimation/GUI/PopupGUI/Close";
		// The close button of the reward popup is scaled to zero; the following text-only notice
		// from InApp_1 must scale it back to one.
		Assert.Equal (Vector3.zero, GameObject.Find (close).transform.localScale);

		// a text-only notice after the reward's shows its close button again
		Run ("press FeedbackGUI(Clone)/GUI/PanelAnimation/GUI/PopupGUI/Ok", "frames 30", "press GUI/Shop", "frames 10", "press InApps/GUI/Scroll View/UIGrid/InApp_1", "frames 30");
		Assert.Equal ("no money was taken from your account", Label ("FeedbackGUI(Clone)/GUI/PanelAnimation/GUI/PopupGUI/Info"));
		Assert.Equal (Vector3.one, GameObject.Find (close).transform.localScale);
	}

	[Fact]
	public void TooFewGemsOpenTheShopAndNothingIsBought ()
	{
		PrefsKeysMain.setGems (10);
		ToCustomization ();
		// Two Next presses select glasses 2, which 10 gems cannot pay for, so Buy opens the shop
		// and nothing changes.
		Run ("press GUI/Categories/Glasses", "press GUI/ArrowsNName/Next", "press GUI/ArrowsNName/Next", "press GUI/Buy", "frames 10");
		Assert.NotNull (GameObject.Find ("InApps/GUI/Scroll View"));
		Assert.Equal (10, PrefsKeysMain.getGems ());
		Assert.False (PrefsKeys.getStuffParams (PrefsKeys.StuffType.Glasses, 2).unlocked);
		Run ("press InApps/GUI/Close", "frames 10");
		Assert.Null (GameObject.Find ("InApps/GUI/Scroll View"));
	}

	[Fact]
	public void ACharacterIsBoughtOnlyAfterYesAndNeverTwice ()
	{
		PrefsKeysMain.setGold (1200);
		ToCustomization ();
		// Next selects character 1; No on the confirmation keeps the 1200 gold and no Play button
		// appears.
		Run ("press GUI/ArrowsNName/Next", "press GUI/Buy", "frames 10", "press GUI/BuyCharacter/No", "frames 10");
		Assert.Equal (1200, PrefsKeysMain.getGold ());
		Assert.Null (GameObject.Find ("GUI/Play"));
		Run ("press GUI/Buy", "frames 10", "press GUI/BuyCharacter/Yes", "frames 10");
		// Yes takes 500 gold (1200 to 700) and selects character 1, after which the Play button
		// shows.
		Assert.Equal (700, PrefsKeysMain.getGold ());
		Assert.Equal (1, PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Character, 0));
		Assert.NotNull (GameObject.Find ("GUI/Play"));
		// Asking to buy the owned character again leaves gold at 700 and opens no confirmation.
		Run ("send /GUI buyCurrentItem", "frames 10");
		Assert.Equal (700, PrefsKeysMain.getGold ());
		Assert.Null (GameObject.Find ("GUI/BuyCharacter"));
	}

	[Fact]
	public void TakingEverythingOffClearsTheWornItems ()
	{
		ToCustomization ();
		Run ("press GUI/Categories/Collar", "press GUI/Buy", "frames 10");
		// The defaults are picked to differ from each expected value: collar 0 is worn after
		// buying, then -1 once everything is taken off.
		Assert.Equal (0, PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Collar, -1));
		Run ("press GUI/TakeEverythingOff", "frames 1");
		Assert.Equal (-1, PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Collar, 0));
		Assert.Equal (0, GameObject.Find ("Stage/Collar").transform.childCount);
	}

	[Fact]
	public void AnUnownedCharacterMakesWayForTheWornOneWhenItsCategoryIsLeft ()
	{
		ToCustomization ();
		Run ("press GUI/ArrowsNName/Next", "frames 2");
		// Assert.Same checks the very stats object, so the stage character is the browsed
		// character 1 until the Hat category is chosen, then the worn character 0 again.
		Assert.Same (MainCharacters.Instance.characters[1].stats, GameObject.Find ("Stage/character").GetComponent<CharacterStats> ().walkStats.data);
		Run ("press GUI/Categories/Hat", "frames 2");
		Assert.Same (MainCharacters.Instance.characters[0].stats, GameObject.Find ("Stage/character").GetComponent<CharacterStats> ().walkStats.data);
	}

	[Fact]
	public void APhotoShareGrantsAPendingRewardOnlyOnce ()
	{
		// One loaded level is set before the share, so the share has a reward to give.
		PrefsKeysMain.addLevelsLoaded (1);
		ToCustomization ();
		Run ("press GUI/Photo", "frames 5", "press GUI/Share/TakePhoto", "wait 1", "press GUI/Share/Facebook", "wait 4");
		Assert.NotNull (GameObject.Find ("/GUI/RewardPopup"));
		int gems = PrefsKeysMain.getGems ();
		Assert.True (gems > 0);
		// A second share adds no gems and must not log "currentReward == null".
		Run ("press GUI/Share/Facebook", "wait 4");
		Assert.Equal (gems, PrefsKeysMain.getGems ());
		Assert.DoesNotContain ("currentReward == null", Log);
	}
}

/*
 * Runs the level selection screen. Tapping a level loads it through Levels.Instance when it is
 * unlocked; when it is locked, the map is dimmed and the unlock popup opens. Gem purchases go
 * through buyCurrentLevel. If the player cannot afford the level, the level and its price are held
 * in levelToBuy and levelGemCost while the in-app shop is open, and closeShop retries the purchase
 * before restoring the map. The time challenge helpers walk back along the chain of unlock
 * requirements to the nearest unlocked level and offer it in a popup, with its display name
 * converted to Chinese.
 */
using UnityEngine;

public class ChooseLevelController : MonoBehaviour {

	public PanelAnimationInfo backgroundAnimation;
	public PanelAnimationInfo streetAnimation;
	public PanelAnimationInfo house1Animation;
	public PanelAnimationInfo house1GardenAnimation;
	public PanelAnimationInfo house2GardenAnimation;
	public PanelAnimationInfo house2Floor2Animation;
	public PanelAnimationInfo house2Floor1Animation;
	public PanelAnimationInfo house3Floor2Animation;
	public PanelAnimationInfo house3Floor1Animation;
	public PanelAnimationInfo house3GardenAnimation;
	
	public PanelAnimationInfo shopButtonAnimation;
	public PanelAnimationInfo backButtonAnimation;
	
	public UnlockLevelPopup unlockLevelPopup;
	
	public InAppGUIController inAppController;
	
	private UITexture currentLevelTexture;
	
	/// <summary>
	/// Holds the pending purchase while the shop is open. A null levelToBuy means closeShop has
	/// nothing to retry, and levelGemCost is only read when levelToBuy is set.
	/// </summary>
	private LevelParams levelToBuy;
	private int levelGemCost;
	
	public LevelRequiredPopup levelRequiredPopup = null;
	
	void Start () {
		Debug.Log("lordetec--ChooseLevelController选择关卡界面--Start");
	}
	
	public void chooseLevel (LevelParams level)
	{
		LevelPrefs pref = Levels.Instance.getLevelPrefs(level);
		int stars = pref.stars;
		bool unlocked = pref.unlocked;
		bool played = pref.played;
		int rec = pref.record;
		
		if (unlocked) {
			
			startSelectedLevel(level);
			
		} else {
			// Disabling the shop and back buttons and showing the dim background keeps the map
			// inert while the popup is up. closeUnlockLevelPopup undoes all three.
			shopButtonAnimation.enableCollider(false);
			backButtonAnimation.enableCollider(false);
			backgroundAnimation.Animate(true, false);
			LevelUnlockRequirments requirements = new LevelUnlockRequirments(level, 0, 0);
			// The out parameter replaces the requirements built on the previous line. The popup
			// then receives the required level and star count.
			Levels.Instance.findUnlockRequirements(level, out requirements);
			unlockLevelPopup.showLockedDoorPopup(level, requirements.level, requirements.stars);
		}
		
	}
	
	public void buyCurrentLevel(int gemCost, LevelParams levelToUnlock) {
		// Example: with 30 gems and a cost of 20, 20 gems are spent and the level is unlocked.
		// With 10 gems nothing is spent and the shop opens instead.
		if (PrefsKeysMain.getGems() >= gemCost) {
			PrefsKeysMain.addGems(-gemCost);
			LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
		} else {
			// showShop clears levelToBuy, so the pending level has to be stored after this call.
			// Swapping the order would leave closeShop with nothing to retry.
			showShop();
			levelToBuy = levelToUnlock;
			levelGemCost = gemCost;
		}
	}
	
	public void closeUnlockLevelPopup() {
		backgroundAnimation.Animate(false, false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
		unlockLevelPopup.hideLockedDoorPopup();
	}
	
	public void closeLevelInfo() {
		backgroundAnimation.Animate(false, false);
		animateLevelButtons(true);
		if (currentLevelTexture != null) {
			currentLevelTexture.enabled = false;
		}
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}
	
	public void showShop() {
		// actualShopShow and closeShop are passed by name as strings together with this
		// GameObject, so renaming either method means updating these strings.
		InAppController.checkInternetConnectionWithInit (
			gameObject,
			"actualShopShow",
			string.Empty,
			0,
			"closeShop"
		);
		// Clearing the pending level here means a shop opened from the shop button does not
		// complete an earlier, abandoned level purchase.
		levelToBuy = null;
	}
	
	public void actualShopShow() {
		inAppController.showPopup(true);
		backgroundAnimation.Animate(true, false);
		animateLevelButtons(false);
		shopButtonAnimation.enableCollider(false);
		backButtonAnimation.enableCollider(false);
	}
	
	public void closeShop() {
		// Retries the purchase that failed for lack of gems, since the player may have bought gems
		// in the shop. If the balance is still short, levelToBuy stays set and the shop simply
		// closes.
		if (levelToBuy != null) {
			int gems = PrefsKeysMain.getGems();
			int cost = levelGemCost;
			if (gems >= cost) {
				PrefsKeysMain.addGems(-cost);
				LevelUnlockController.unlockLevel(cost, levelToBuy);
			}
		}
		inAppController.showPopup(false);
		backgroundAnimation.Animate(false, false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}
	
	private void animateLevelButtons(bool show) {
		streetAnimation.Animate(show, false);
		house1Animation.Animate(show, false);
		house1GardenAnimation.Animate(show, false);
		house2GardenAnimation.Animate(show, false);
		house2Floor2Animation.Animate(show, false);
		house2Floor1Animation.Animate(show, false);
		house3Floor2Animation.Animate(show, false);
		house3Floor1Animation.Animate(show, false);
		house3GardenAnimation.Animate(show, false);
	}
	
	public void startSelectedLevel(LevelParams level)
	{
		// The third argument is the only difference from startSelectedLevelWithTimeChallenge.
		Levels.Instance.loadLevel(level, true, false);
	}

	public void startSelectedLevelWithTimeChallenge(LevelParams level)
	{
		Levels.Instance.loadLevel(level, true, true);
	}
	
	public void startStreetLevel()
	{
		// The street map is addressed as level type Map with both numbers set to zero.
		Levels.Instance.loadLevel(
				new LevelParams(PrefsKeys.LevelType.Map, 0, 0), 
				true, 
				false
			);
	}
	
	public void backToCatCustomization()
	{
		Application.LoadLevel (SceneManager.catCustomization);
	}

	//点击time challenge按钮，弹出previous time challenge前缀
	public void getTimeChallengeForThisLevel(LevelParams levelRequired){

		//1,判断当前关卡能否解锁
		if (Levels.Instance.getLevelPrefs (levelRequired).unlocked) 
		{
			//-------------------
			//判断当前关卡能否解锁的分支1：如果能，得到当前关卡的名称，弹出提示
			LevelData levelData = Levels.Instance.getLevelData (levelRequired);
			// Falls back to an empty name when no LevelData exists, so the message is still built,
			// with a blank where the name would be.
			string levelname = string.Empty;
			if(levelData != null)
			{
				levelname = ChinesizationName(levelData.displayName);//农场，仓库，森林，路口
			}

			// The message is the localized prefix, a space, the level name, a full stop and a line
			// break, followed by the localized question.
			string text = Localization.Get("complete previous time challenge")
						  + " "
						  + levelname + ". \n" 
						  + Localization.Get("would you like to go there");

			showPreviousTimeChallengePopup(text, levelRequired);
		}
		else
		{
			//-------------------
			//判断当前关卡能否解锁的分支2：关卡未解锁，那么递归地检查解锁它所需的关卡
			findTimeChallengeForThisLevel(levelRequired, 9);
		}
	}
	
	/// <summary>
	/// Walks the unlock requirements backwards. Each step asks which level unlocks levelRequired
	/// and stops at the first one that is already unlocked. Starting from 9, levels are checked at
	/// depths 9 down to 0, so at most ten are tried; if none of them is unlocked, no popup is
	/// shown.
	/// </summary>
	private void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions){
		
		if (maxRecursions >= 0) 
		{
			LevelUnlockRequirments unlockedRequirment;
			Levels.Instance.findUnlockRequirements (levelRequired, out unlockedRequirment);
			
			if (Levels.Instance.getLevelPrefs (unlockedRequirment.level).unlocked) 
			{
				LevelData levelData = Levels.Instance.getLevelData (unlockedRequirment.level);
				string levelname = string.Empty;
				if(levelData != null)
				{
					levelname = ChinesizationName(levelData.displayName);
				}
				string text = Localization.Get("complete previous time challenge")
					+ " " 
					+ levelname + ". \n" 
					+ Localization.Get("would you like to go there"); 
			
				showPreviousTimeChallengePopup(text, unlockedRequirment.level);
				
				maxRecursions = 0;
			}
			else
			{
				maxRecursions--;
				findTimeChallengeForThisLevel(unlockedRequirment.level, maxRecursions);
			}
		}
	}
	
	private void showPreviousTimeChallengePopup(string text, LevelParams levelTimeChallengeToComplete){
		levelRequiredPopup.showPopup(text, levelTimeChallengeToComplete);
	}
	
	public void hidePreviousTimeChallengePopup(){
		levelRequiredPopup.closePopup();
	}

	/// <summary>
	/// Maps the English display names of five levels to Chinese text and returns any other name
	/// unchanged. A null name would throw on Equals.
	/// </summary>
	private string ChinesizationName(string levelname)
	{
		if (levelname.Equals ("Farm 1")) {
						levelname = "农场 1";
				} else 
				if (levelname.Equals ("Farm 2")) {
			levelname = "农场 2";

		} else if (levelname.Equals ("Warehouse")) {
			levelname = "仓库";

		} else if (levelname.Equals ("Crossroads")) {
			levelname = "十字路口";

		} else if (levelname.Equals ("Forest")) {
			levelname = "森林";
		}
		return levelname;
	}

}

/*
 * Runs the main menu scene. Start restores saved characters and settings, registers this object as
 * the receiver of SocialControllerPro callbacks and shows any pending social reward. The button
 * handlers load other scenes or open external pages. The SocialControllerInterface callbacks
 * report how a Facebook post ended. Start sets reward and rewardFBShare; shareFacebook reads
 * rewardFBShare to choose between posting and opening a page; postSuccess reads reward and clears
 * rewardFBShare.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour,SocialControllerInterface{
	
	public RewardPopup rewardPopup;
	public SocialPopupController socialPopup;
										
	public UILabel freeVersion;
	
	/// <summary>
	/// Set only in Start, when a reward is pending; while true, shareFacebook posts a screenshot,
	/// and postSuccess clears it.
	/// </summary>
	bool rewardFBShare = false;
	
	/// <summary>
	/// Filled in Start only when getReward returns a value; postSuccess reads RewardValue and
	/// RewardInGold from it for the success popup.
	/// </summary>
	SocialRewardController.socialRewardData reward;

	// Use this for initialization
	void Start () {
		
		Application.runInBackground = false;
		PrefsInitializer.initializeCats();
		MainCharacters.Instance.loadDataFromPrefs();
		PrefsKeysBackend.setBundlesDownloadedForCurrentVersion(true);
		SettingsController.applySettingsFromPrefs();
		
		// Resets the time scale so the menu runs at normal speed even if an earlier scene changed
		// it.
		Time.timeScale = 1;
		
		InfoFeedback.Instance.init();
		
		// Registering here routes the authorization and post callbacks below to this object, so it
		// must happen before any post started from shareFacebook.
		SocialControllerPro.Instance.setReceiver(this);
		
		SocialRewardController.socialRewardData rewardData = SocialRewardController.getReward();
		
		if(rewardData != null){
            rewardPopup.showReward(rewardData.RewardInGold, rewardData.RewardValue);
            reward = rewardData;
            rewardFBShare = true;
        }
		
		freeVersion.text = Localization.Get("more games");

		NotificationController.Instance.StartState();
		
		// The parent of the more-games label is hidden right after its text is set, so that text
		// only shows if something enables the parent again.
		freeVersion.transform.parent.gameObject.SetActive(false);
		
		Debug.Log ("sasa--MainMenuController--Start:" + this.transform.childCount);
		
		// Chinesization finds its targets through freeVersion's grandparent, so freeVersion must
		// stay two levels below the object that holds TapToPlay and the animation nodes.
		Chinesization();
	}
	
	public void goToCatCustomization(){
		
		Debug.Log("sasa--MainMenuController--goToCatCustomization");
		
		Application.LoadLevel(SceneManager.catCustomization);
	}
	
	public void goToSettings(){
		
		Debug.Log("sasa--MainMenuController--goToSettings");
		
		Application.LoadLevel(SceneManager.settings);
	}
	
	 /// <summary>
	 /// Returns without showing anything when there is no internet connection.
	 /// </summary>
	 private void showFBReward(bool rewardIngGold,int rewardValue){
		
		Debug.Log("sasa--MainMenuController--showFBReward");
		
		if(!ConnectionChecker.isConnectedToInternet()){
			return;
		}
		
		rewardPopup.showReward(rewardIngGold,rewardValue);
    }
	
	public void shareFacebook(){
		
		Debug.Log("sasa--MainMenuController--shareFacebook");
		
		AnalyticsController.reportFacebookClicked(Application.loadedLevelName);
		
		// With a pending reward it posts a screenshot, and the result arrives in the callbacks
		// below; otherwise it only opens the Facebook page.
		if(rewardFBShare){
			
			AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);
			
			SocialControllerPro.Instance.postFBScreenShot(Localization.Get(GlobalURLs.IOS_GAME_LINK),Localization.Get("facebook title"),Localization.Get("facebook description"),GlobalURLs.PROMO_SCREEN_LINK,false);
		}
		else{
			Application.OpenURL(Localization.Get(GlobalURLs.FACEBOOK_PAGE));
		}
	}
	
	public void shareTwitter(){
		
		Debug.Log("sasa--MainMenuController--shareTwitter");
		
		AnalyticsController.reportTwitterClicked(Application.loadedLevelName);
		
		Application.OpenURL(Localization.Get(GlobalURLs.TWITTER_PAGE));
	}
	
	
	public void openEveryplay(){
	}
	
	public void buyFullTouch(){
		Debug.Log("sasa--MainMenuController--buyFullTouch:" + GlobalURLs.getOtherGamesLinkWithPlatform());
		
		AnalyticsController.reportBuyFullClicked(Application.loadedLevelName);
		
		Application.OpenURL(GlobalURLs.getOtherGamesLinkWithPlatform());
	}
	
	
	#region SocialControllerInterface implementation
	public void authorizationFailed ()
	{
		Debug.Log("MainMenu, authorizationFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true, 0, true);
	}

	public void postSuccess ()
	{
		AnalyticsController.reportFacebookShareRewarded(Application.loadedLevelName);
		AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
		
		Debug.Log("MainMenu, postSuccess()");
		// Shows the reward in the success popup before granting it, then closes the reward panel
		// and clears rewardFBShare, so later clicks open the page instead of posting again.
		socialPopup.showPopup(Localization.Get("purchase success"),false,true,reward.RewardValue,reward.RewardInGold);
		SocialRewardController.grantCurrentReward();
		
		rewardPopup.closeRewardPanel();
		
		rewardFBShare = false;
	}

	public void postCanceled ()
	{
		Debug.Log("MainMenu, postCanceled()");
		// Cancel and failure leave rewardFBShare set, so another click on the Facebook button
		// posts again.
		socialPopup.showPopup(Localization.Get("post not send"),true,false,0,true);
	}

	public void postFailed ()
	{
		Debug.Log("MainMenu, postFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true,0,true);
	}
	#endregion
	
	
	private void Chinesization()
	{
		UILabel labelBuy = freeVersion.transform.parent.parent.Find("TapToPlay/Pulse/Label").GetComponent<UILabel>();
		labelBuy.text = "点击开始";
		
		freeVersion.transform.parent.parent.Find("FacebookAnimation").gameObject.SetActive(false);
		freeVersion.transform.parent.parent.Find("LeaderboardsAnimation").gameObject.SetActive(false);
		freeVersion.transform.parent.parent.Find("TwitterAnimation").gameObject.SetActive(false);
	}	
	
	void Update()
	{
	    // Escape (the Android back key) calls the static exit method of the named Java class,
	    // passing Unity's current activity.
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
	        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
	        jc.CallStatic("exit", new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"));
	    }
	}		
}

/*
 * Drives the in-game HUD by forwarding calls to the widgets and sub-controllers held in the
 * GUIElements reference: joystick, groups of show/hide animations, the boost bar, the label
 * controller and the popup controller. Most methods are one-line delegations to
 * elements.labelController or elements.popupController. The class keeps a few flags of its own,
 * chiefly interactionOn, so the door button and the interaction icon can swap places without
 * losing whether the icon should come back. The showHud overloads each switch a growing set of HUD
 * groups and play one capped swipe sound, and hideHud calls the widest one with every flag false.
 */
using UnityEngine;

public class GameGUIController : MonoBehaviour
{
	/// <summary>
	/// Joined with the enum name in setInteraction to build the sprite name, so a type named Door
	/// would select the sprite "ikona Door".
	/// </summary>
	private const string INTERACTION_SPRITE_BASE_NAME = "ikona ";
	
	private bool turnControllsOn;
	private bool turnResourcesOn;
	private bool turnTimerOn;
    private bool PointsOn;
    private bool PauesOn;
	/// <summary>
	/// Whether the interaction icon should be visible; showDoorInteractionButton reads it to hide
	/// the icon while the door button is shown and bring it back when the door button goes away.
	/// </summary>
	private bool interactionOn;
	private bool recordOn;
	private bool pauseOn;
	/// <summary>
	/// Set only by showInappPanel and returned by isShopVissible.
	/// </summary>
	private bool shopVissible;
	
	/// <summary>
	/// Every method dereferences this, so it has to be assigned before any call.
	/// </summary>
	public GUIElements elements;
	public EveryplayReplayer replayer;
	
	private InteractionController.InteractionType interactionType;
	
	public void showJoystick()
	{
		elements.joyStick.fade(false);	
	}
	
	public void showJump()
	{
		// showJump, showScratch and showBoost use indexes 0, 1 and 2, so ControllsAnimations needs
		// at least three entries or these calls throw IndexOutOfRangeException.
		elements.ControllsAnimations[0].Animate(true);
	}
	
	public void showScratch()
	{
		elements.ControllsAnimations[1].Animate(true);
	}
	
	public void showBoost()
	{
		elements.ControllsAnimations[2].Animate(true);
	}
	
	public void showInteraction()
	{
		elements.InteractionAnimation.Animate(true);
	}
	
	public void hideMainLoading()
	{
        // Resetting before setting from 1 to 0 with a 0.5 second duration makes the tween replay
        // from its start on every call, even if it already ran.
        elements.loadingAnimationTween.ResetToBeginning();
        elements.loadingAnimationTween.from = 1.0f;
        elements.loadingAnimationTween.to = 0.0f;
        elements.loadingAnimationTween.duration = 0.5f;
        elements.loadingAnimationTween.PlayForward();
	}
	
	/// <summary>
	/// Only the controls change here; timer, interaction, points, pause and resource groups keep
	/// whatever state they had.
	/// </summary>
	public void showHud(bool controllsOn)
	{
		turnControllsOn = controllsOn;
		
		// fade receives the negated flag, so passing true for controllsOn sends false, the same
		// value showJoystick uses to bring the joystick in.
		elements.joyStick.fade(!turnControllsOn);
		
		for(int i = 0; i < elements.ControllsAnimations.Length; i++)
		{
			elements.ControllsAnimations[i].Animate(turnControllsOn);			
		}
		
		// The swipe sound plays on every call, whether the HUD is being shown or hidden.
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}
	
	public void showHud(bool controllsOn, bool timmerOn)
	{
		turnControllsOn = controllsOn;
		
		elements.joyStick.fade(!turnControllsOn);
		for(int i = 0; i < elements.ControllsAnimations.Length; i++)
		{
			elements.ControllsAnimations[i].Animate(turnControllsOn);			
		}
		
		turnTimerOn = timmerOn;

		for(int i = 0; i < elements.TimerAnimation.Length; i++)
		{
			elements.TimerAnimation[i].Animate(turnTimerOn);
        }
	    
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}
	
	/// <summary>
	/// Besides controls and timer, this stores the interaction flag so later door-button calls know
	/// whether to restore the icon.
	/// </summary>
	public void showHud(bool controllsOn, bool timmerOn, bool interactionOn)
	{
		turnControllsOn = controllsOn;
		
		elements.joyStick.fade(!turnControllsOn);
		for(int i = 0; i < elements.ControllsAnimations.Length; i++)
		{
			elements.ControllsAnimations[i].Animate(turnControllsOn);			
		}
		
		turnTimerOn = timmerOn;

		for(int i = 0; i < elements.TimerAnimation.Length; i++)
		{
			elements.TimerAnimation[i].Animate(turnTimerOn);
        }
		
		this.interactionOn = interactionOn;
		elements.InteractionAnimation.Animate(interactionOn);
	    
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}

    /// <summary>
    /// One flag drives the pause, points and resource groups together, so they can't be set apart
    /// through this overload.
    /// </summary>
    public void showHud(bool controllsOn, bool timmerOn, bool interactionOn, bool pausePointsResourcesOn)
    {
        turnControllsOn = controllsOn;

        elements.joyStick.fade(!turnControllsOn);
        for (int i = 0; i < elements.ControllsAnimations.Length; i++)
        {
            elements.ControllsAnimations[i].Animate(controllsOn);
        }

        turnTimerOn = timmerOn;

        for (int i = 0; i < elements.TimerAnimation.Length; i++)
        {
            elements.TimerAnimation[i].Animate(turnTimerOn);
        }

        this.interactionOn = interactionOn;
        elements.InteractionAnimation.Animate(interactionOn);
        PauesOn = pausePointsResourcesOn;
        PointsOn = pausePointsResourcesOn;
        turnResourcesOn = pausePointsResourcesOn;

        for (int i = 0; i < elements.PointsAnimation.Length; i++)
        {
            elements.PointsAnimation[i].Animate(PointsOn);
        }
        for (int i = 0; i < elements.PauseAnimation.Length; i++)
        {
            elements.PauseAnimation[i].Animate(PauesOn);
        }
        for (int i = 0; i < elements.ResourceAnimation.Length; i++)
        {
            elements.ResourceAnimation[i].Animate(turnResourcesOn);
        }
        
        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
    }

	public void hideHud()
	{
		// Because this goes through the widest overload, interactionOn is also cleared, so a later
		// showDoorInteractionButton(false) won't bring the interaction icon back.
		showHud(false, false, false, false);
	}
	
	public void setInteraction(InteractionController.InteractionType type)
	{
		interactionType = type;
		elements.InteractionSprite.spriteName = INTERACTION_SPRITE_BASE_NAME + type.ToString();
	}
	
	/// <summary>
	/// The event sound plays only when showing; hiding is silent.
	/// </summary>
	public void showInteraction(bool interactionOn)
	{
		this.interactionOn = interactionOn;
		elements.InteractionAnimation.Animate(interactionOn);		
		
		if(interactionOn)
		{
			SoundManager.PlayCappedSFX("event", "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
		}
	}
	
	public void updateProgressBar( float fillAmount )
	{
		// Each call moves the fill 30% of the remaining distance toward the target, so it eases in
		// over repeated calls: from 0.2 toward 1.0 it goes to 0.44, then 0.608.
		elements.BoostProgressBar.fillAmount = Mathf.Lerp(elements.BoostProgressBar.fillAmount, fillAmount, 0.3f);
		
		if(elements.useColorMorphing)
		{
			// The target colour is taken from the unsmoothed fillAmount, with Mathf.Lerp clamping
			// it to 0..1; only the step toward that target is eased by 0.3 below.
			float newR = Mathf.Lerp(elements.baseColor.r, elements.filledColor.r, fillAmount);
			float newG = Mathf.Lerp(elements.baseColor.g, elements.filledColor.g, fillAmount);
			float newB = Mathf.Lerp(elements.baseColor.b, elements.filledColor.b, fillAmount);
			
			// This three-argument Color constructor sets alpha to 1, so any alpha on the bar is
			// overwritten.
			elements.BoostProgressBar.color = new Color(Mathf.Lerp(elements.BoostProgressBar.color.r, newR, 0.3f), 
														Mathf.Lerp(elements.BoostProgressBar.color.g, newG, 0.3f), 
														Mathf.Lerp(elements.BoostProgressBar.color.b, newB, 0.3f));
		}
	}
	
	public void disableBoostButton()
	{
		elements.BoostSprite.color = Color.gray;
		// GetComponent expects a UIButton on the same object as BoostSprite; without one this line
		// throws.
		elements.BoostSprite.GetComponent<UIButton>().enabled = false;
	}
	
	public void enableBoostButton()
	{
		elements.BoostSprite.color = Color.white;
		// The bar colour also goes back to white, so the colour morph starts again from white on
		// the next updateProgressBar.
		elements.BoostProgressBar.color = Color.white;
		elements.BoostSprite.GetComponent<UIButton>().enabled = true;
	}
	
	public void showDoorInteractionPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		elements.popupController.showUnlockLevelPopup(levelToUnlock, levelRequired, starsRequired);
	}
	
	public void hideDoorInteractionPopup()
	{
		elements.popupController.hideUnlockLevelPopup();
	}
	
	public void showDoorInteractionButton(bool show)
	{
		if(show)
		{
			// The event sound plays at two thirds of the SFX pitch, a lower tone than the one
			// showInteraction uses.
			SoundManager.PlayCappedSFX("event", "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX() * 0.66f);
		}
		
		elements.DoorInteractionAnimation.Animate(show);
		
		if(show)
		{
			// The icon is hidden only visually; interactionOn stays set so the branch below can
			// restore it.
			if(interactionOn)
			{
				elements.InteractionAnimation.Animate(false);
			}
		}
		else if(interactionOn)
		{
			// Here interactionOn is true, so this shows the icon again once the door button hides.
			elements.InteractionAnimation.Animate(interactionOn);
		}
	}
	
	public EasyJoystick getJoystick()
	{
		// Returns null if the joystick object has no EasyJoystick component.
		return elements.joyStick.gameObject.GetComponent<EasyJoystick>();
	}

    public void updatePoints(int total)
    {
        elements.labelController.updatePoints(total);
    }

    public void showSinglePoints(int value, string objName, Color color)
    {
        Debug.Log("trace--GameGUIController--showSinglePoints2:" + objName);

        // With value 10 and objName "Coin" the small label reads "Coin +10".
        elements.labelController.updateSmallLabel(objName + " +" + value, color);
    }

    public void showSinglePoints(int value, string objName)
    {
        Debug.Log("trace--GameGUIController--showSinglePoints:" + objName);

        showSinglePoints(value, objName, Color.white);
    }

    public void showPartialComboPoints(int value, string objName, int multiplier, Color color)
    {
        Debug.Log("trace--GameGUIController--showPartialComboPoints2:" + objName);

        // With multiplier 3 and objName "Combo" the medium label reads "Combo x3".
        elements.labelController.updateMediumLabel(objName + " x" + multiplier, color);
    }

    public void showPartialComboPoints(int value, string objName, int multiplier)
    {
        Debug.Log("trace--GameGUIController--showPartialComboPoints:" + objName);

        showPartialComboPoints(value, objName, multiplier, Color.white);
    }

    public void showCompletedComboLabel(string name, Color color)
    {
        Debug.Log("trace--GUIController--showCompletedComboLabel==" + name);
        // The big label is sent at LABEL_PRIOTITY_LOW.
        elements.labelController.updateBigLabel(name, color, LabelsPriority.LABEL_PRIOTITY_LOW);
    }

    public void showCompletedComboLabel(string name)
    {
        Debug.Log("trace--GameGUIController--showCompletedComboLabel:" + name);

        // Without a colour, completed combo labels default to red.
        showCompletedComboLabel(name, Color.red);
    }
	
	public void updatePoints(int total, int added)
    {
        elements.labelController.updatePoints(total, added);
    }
	
	public void updateTimer(string formattedTime, Color color)
	{
		elements.labelController.updateTimer(formattedTime, color);
	}
	
	public void updateGold(int total, int added)
	{
        elements.labelController.updateGold(total,added);
    }
	
	public void updateGems(int total, int added)
	{
        elements.labelController.updateGems(total, added);
    }
	
	public void setResources(int totalGold, int totalGems)
	{
		elements.labelController.setResources(totalGold, totalGems);
	}
	
	public void showCountDown(string text)
	{
        Debug.Log("trace--GameGUIController--showCountDown:" + text);
		// Showing the countdown also closes the info popup and its background, so the counter
		// isn't covered.
		elements.labelController.showCounter(text);
		elements.popupController.showInfoPopup(false);
		elements.popupController.showPopupBackground(false);	
	}
	
	public void hideBigLabel()
	{
		elements.labelController.fadeBigLabelOut();	
	}
	
	public void showRecord(bool show)
	{
		// Showing or hiding the record also hides the door button and the interaction icon without
		// clearing interactionOn.
		elements.popupController.showRecord(show, replayer);
		showDoorInteractionButton(false);
		elements.InteractionAnimation.Animate(false);
	}
	
	public void setRecordData(int points, int oneStarThreshold, int twoStarThreshol, int threeStarThreshold,
							  int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar,
							  int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0)
	{
        elements.popupController.setRecordData(points, oneStarThreshold, twoStarThreshol, threeStarThreshold, goldAward, 
												gemAwardFirstStar, gemAwardSecondStar, gemAwardThirdStar, previousRecord, previousStars, 
												isNewRecord, showRewardPopup, rewardInGold, rewardValue);
	}
	
	public void showPausePopup(bool show)
	{
		bool isEveryplayAvailable = false;

		if(show)
		{
			// The replayer is placed at position 0 and its return value tells the pause popup
			// whether replay is available; when hiding, false is always passed.
			isEveryplayAvailable = replayer.showReplayerInPosition(0, true);
		}
		else
		{
			replayer.hideReplayer();
		}
		
		elements.popupController.showPause(show, isEveryplayAvailable);
	}
	
	public void showInfoPopup(bool show)
	{
		elements.popupController.showInfoPopup(show);
	}
	
	public bool showPopupInQueue()
	{
		// Returns whatever the popup controller reports for its queue.
		return elements.popupController.showPopupInQueue();
	}
	
	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
        // The callback and its args are passed through unchanged for the popup controller to use.
        elements.popupController.showTip(isTimeChallenge, closeWithOk, text, autoFadeDuration, callbackMethod, args);
    }
	
	public void hideTip()
	{
		elements.popupController.hideTipPopup();
	}
	
	public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
        elements.popupController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);
    }
	
	public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		elements.popupController.showSocialPopup(text, showYesNoButtons, showOkButton, reward, rewardInGold);
	}
	
	public void hideSocialPopup()
	{
		elements.popupController.hideSocialPopup();
	}
	
	public bool isSocialPopupVisible()
	{
		return elements.popupController.isSocialPopupVisible();
	}
	
	public void showInappPanel(bool show)
	{
		// The flag is stored before animating so isShopVissible reflects the request at once.
		shopVissible = show;
		elements.InappPanelAnimation.Animate(show);
	}
	
	public bool isShopVissible()
	{
		return shopVissible;
	}

	public void hideRewardPopup()
	{
		elements.popupController.hideRewardPopup();
	}

	public void showUpgradeCharacterPopup()
	{
		elements.popupController.showUpgradeCharacterPopup();
	}
	
	public void hideCharacterPopup()
	{
		elements.popupController.hideCharacterPopup();
	}

    void Awake()
    {
        Debug.Log("trace--GameGUIController进入游戏场景--Awake");

        // The path is looked up under this object's transform; if any part is missing, Find
        // returns null and this line throws, leaving the loading label text unset.
        base.transform.Find("Camera/LoadingPanel/GUI/Label").GetComponent<UILabel>().text = "加载中…";
    }
}

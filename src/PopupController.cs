/*
 * Coordinates the game's popups: record, pause, info, tip, unlock, social and upgrade, plus a
 * shared background panel. Info popups queue through setInfoData, which keeps one entry in
 * currentInfoPopup and the rest in a list sorted by priority. showInfoPopup moves the current
 * entry into the PopupInfo view, and showPopupInQueue later advances the queue after a half-second
 * pause. infoPopUpIsVisible, cleared by the yes and no handlers, stops a new queued popup from
 * starting while one is up. Showing the record, pause or upgrade popup first hides the info and
 * tip popups.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupController : MonoBehaviour
{

	/// <summary>
	/// Real-time delay in seconds between hiding one queued info popup and showing the next.
	/// </summary>
	private const float SHOW_INFO_POPUP_TIME = 0.5f;

	//种类
	//胜利之后界面
    public RecordPopup recordPopup;
    //暂停界面
	public PausePopup pausePopup;
	//建议提示界面
	public PopupInfo infoPopup;
    //被阻止界面
    public UnlockLevelPopup unlockLevelPopup;
	public PanelAnimationInfo PopupBackground;
	public List<PopupInfoPriority> infoPopupsPriorityList;
	public GuiBindings guiBindings;

	private bool popUpIsVisible;
	private bool infoPopUpIsVisible;
	private bool socialPopUpIsVisible;

	public PopupInfoPriority currentInfoPopup;
   
	private bool isFirstTime;
	public TipPopup tipPopup;
	public SocialPopupController socialPopup;
    //是否到达升级门槛
	public TimeToUpgradeCharacter timeToUpgrade;


	// Use this for initialization
	void Start ()
	{
		// Start replaces the list, so entries added by setInfoData before Start runs are dropped.
		infoPopupsPriorityList = new List<PopupInfoPriority> ();
		isFirstTime = true;
		popUpIsVisible = false;
		infoPopUpIsVisible = false;
	}






	/// <summary>
	/// 获取设置的信息，保存为一个列表（按权重优先）默认值是50，会调用显示列表里的信息
	/// </summary>
	/// <param name="closeType">Close type.</param>
	/// <param name="text">Text.</param>
	/// <param name="picture">Picture.</param>
	/// <param name="priority">Priority.</param>
	/// <param name="titleOnly">If set to <c>true</c> title only.</param>
	/// <param name="callbackMethod">Callback method.</param>
	/// <param name="args">Arguments.</param>
    /// 
	public void setInfoData (PopupInfo.infoPopupCloseType closeType,string text, 
	                         PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false,
	                         PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{

		StaticHelpers.Log ("PopupController, setInfoData(), Popup: " + picture);

		infoPopupsPriorityList.Add (new PopupInfoPriority (priority, closeType, text, picture, titleOnly, callbackMethod, args));
		// OrderBy is stable, so entries with equal priority keep their insertion order; lower
		// values sort first.
		infoPopupsPriorityList = infoPopupsPriorityList.OrderBy (x => x.Priority).ToList ();

		// The current slot is filled only when it is empty: with current at 40, adding 2 and then
		// 50 leaves current at 40 and the list as [2, 50].
		if (currentInfoPopup == null) {
			StaticHelpers.Log ("PopupController, setInfoData(), currentPopup == null");
			currentInfoPopup = infoPopupsPriorityList [0];
			infoPopupsPriorityList.RemoveAt (0);
		}
	}

	public void showInfoPopup (bool show)
	{
		if (show) {
			// With nothing current this does nothing; otherwise the entry is handed to the view
			// and the slot emptied, so the next entry must come from the list.
			if (currentInfoPopup != null) {
				infoPopup.setInfoData (currentInfoPopup);
				showPopupBackground (true);
				infoPopup.showPopup (true);
				currentInfoPopup = null;
				infoPopUpIsVisible = true;
				hideTipPopup ();
			}

		} else {
			infoPopup.showPopup (false);
		}
	}

	public void showPopupBackground (bool show)
	{
		//每次打开以及关闭其他popup的时候会调用打开popupbackground
		PopupBackground.Animate (show, false);
	}
	
	


    /// <summary>
    /// 设置界面上的分数信息
    /// </summary>
    /// <param name="points"></param>
    /// <param name="oneStarThreshold"></param>
    /// <param name="twoStarThreshol"></param>
    /// <param name="threeStarThreshold"></param>
    /// <param name="goldAward"></param>
    /// <param name="gemAwardFirstStar"></param>
    /// <param name="gemAwardSecondStar"></param>
    /// <param name="gemAwardThirdStar"></param>
    /// <param name="previousRecord"></param>
    /// <param name="previousStars"></param>
    /// <param name="isNewRecord"></param>
    /// <param name="showRewardPopup"></param>
    /// <param name="rewardInGold"></param>
    /// <param name="rewardValue"></param>
	public void setRecordData (int points, int oneStarThreshold, int twoStarThreshol, int threeStarThreshold, int goldAward,
	                           int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars,
	                           bool isNewRecord, bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0)
	{

		recordPopup.setRecordData (points, oneStarThreshold, twoStarThreshol, threeStarThreshold, goldAward, gemAwardFirstStar,
		                           gemAwardSecondStar, gemAwardThirdStar, previousRecord, previousStars,
		                           isNewRecord, showRewardPopup, rewardInGold, rewardValue);
	}

	public void showRecord (bool show, EveryplayReplayer replayer)
	{
		if (show) {
			// Showing the record first hides the info popup, background and tip; hiding the record
			// leaves them as they are.
			showInfoPopup (false);
			showPopupBackground (false);
			hideTipPopup ();
		}
		recordPopup.showPopup (show, replayer);
		popUpIsVisible = show;
	}
	
	public void showPause (bool show, bool everyPlayOn)
	{
		showPopupBackground (show);
		pausePopup.showPopup (show, everyPlayOn);
		showInfoPopup (false);
		popUpIsVisible = show;
		hideTipPopup ();
	}

	/// <summary>
	/// Returns true only when it starts the coroutine, which needs a pending entry and no info
	/// popup marked visible.
	/// </summary>
	public bool showPopupInQueue ()
	{
		if (currentInfoPopup != null || infoPopupsPriorityList.Count > 0) {
			if (!infoPopUpIsVisible) {
				StartCoroutine (showNextQueuedPopup());
				return true;
			} else {
				//can not be
				return false;
			}
		}
		return false;
	}

	public IEnumerator showNextQueuedPopup ()
	{
		infoPopup.showPopup (false);
		//需要关闭popupBackground
		showPopupBackground (false);

		// Time.realtimeSinceStartup is used so the wait also ends while Time.timeScale is zero.
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + SHOW_INFO_POPUP_TIME) {
			//lets wait SHOW_INFO_POPUP_TIME
			yield return null;
		}

		// A current entry set during the wait is shown first; else the list entry with the lowest
		// priority value is dequeued; with neither, everything is hidden and the visible flag
		// cleared so a later call can start again.
		if (currentInfoPopup != null) {
			showInfoPopup (true);
			showPopupBackground (true);

		} else if (infoPopupsPriorityList.Count > 0) {
			//current popup was null but count was > 0, take first element and call show popup method again
			currentInfoPopup = infoPopupsPriorityList [0];
			infoPopupsPriorityList.RemoveAt (0);
			showInfoPopup (true);
            showPopupBackground(true);
		} else {
            
			//current popup and list count both zero, hide popup background then
			showInfoPopup (false);
			showPopupBackground (false);

			infoPopUpIsVisible = false;
		}

	}

	

	public void infoPopupYesPressed ()
	{
		// The flag is cleared before the callback, so a callback that queues an entry and calls
		// showPopupInQueue can start the next popup.
		infoPopUpIsVisible = false;
		infoPopup.callbackIfExist ();
		//因为ios设备没法退出，所以这是每次关闭都调用
		guiBindings.resumePressed ();
	}

	public void infoPopupNoPressed ()
	{
		infoPopUpIsVisible = false;
		guiBindings.resumePressed ();
	}


	/// <summary>
	/// Shows the tip.提示
	/// </summary>
	/// <param name="closeWithOk">If set to <c>true</c> close with ok.</param>
	/// <param name="text">Text.</param>
	/// <param name="autoFadeDuration">Auto fade duration.</param>
	/// <param name="callbackMethod">Callback method.</param>
	/// <param name="args">Arguments.</param>
	public void showTip (bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		// Time-challenge tips take no autoFadeDuration; it is passed only to the plain tip.
		if (isTimeChallenge) {
			tipPopup.showTimeChallengeTip (closeWithOk, text, callbackMethod, args);
		} else {
            tipPopup.showTip (closeWithOk, text, autoFadeDuration, callbackMethod, args);
		}
	}

	public void hideTipPopup ()
	{
		tipPopup.hideTip ();
	}
		


	public void showUnlockLevelPopup (LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		unlockLevelPopup.showLockedDoorPopup (levelToUnlock, levelRequired, starsRequired);		
	}

	public void hideUnlockLevelPopup ()
	{
		unlockLevelPopup.hideLockedDoorPopup ();		
	}

	public void showSocialPopup (string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		socialPopUpIsVisible = true;
		socialPopup.showPopup (text, showYesNoButtons,showOkButton, reward, rewardInGold);
		
	}

	public void hideSocialPopup ()
	{
		socialPopUpIsVisible = false;
		socialPopup.hidePopup ();
	}

	public bool isSocialPopupVisible ()
	{
		return socialPopUpIsVisible;
	}

	public void hideRewardPopup ()
	{
		recordPopup.hideRewardPopup ();
	}

	/// <summary>
	/// Clears the info popup, tip, background and pause views before showing the upgrade panel; the
	/// showPause call also sets popUpIsVisible to false.
	/// </summary>
	public void showUpgradeCharacterPopup ()
	{
		showInfoPopup (false);
		showPopupBackground (false);
		hideTipPopup ();
		showPause (false,false);
		timeToUpgrade.show ();
	}

	public void hideCharacterPopup ()
	{
		timeToUpgrade.hide ();
	}


}

/*
 * Holds the content and close style of the single info popup view. setInfoData fills the labels,
 * turns on only the matching picture and keeps a callback with its arguments. showPopup then
 * animates the main panel and the buttons that fit the close type, and callbackIfExist runs the
 * kept callback. The PopupInfoPriority overload lets queued entries be applied directly.
 */
using System;
using UnityEngine;

public class PopupInfo : MonoBehaviour
{		
	public GUIElements elements;

	/* 
	 * PopupInfo - Atributes
	 * 
	 */
	private string text;
	private PopupCallbackManager.popupCallbackMethod callbackMethod;
	private object[] args;
	/// <summary>
	/// Ok until the first setInfoData, so showPopup before any data shows just the Ok button.
	/// </summary>
	private infoPopupCloseType closeType = infoPopupCloseType.Ok;

	public enum infoPopupCloseType
	{
		Close,
		Ok,
		YesNo}
	;

	public enum infoPopupPictureType
	{
		None,
		NewCharacterUnlocked,
		NewStuffUnlocked,
		NewLevelUnlocked_Garden_1,
		NewLevelUnlocked_Garden_2,
		NewLevelUnlocked_Garden_3,
		NewLevelUnlocked_House_4,
        NewLevelUnlocked_Garden_5,
		AbortTimeChallenge,
		FirstTimeChallenge,
		RateOurGame
	}

	/// <summary>
	/// Garden numbers 0, 1, 2 and 4 map to Garden_1, _2, _3 and _5, and House number 3 maps to
	/// House_4; anything else, such as Garden 3, logs a warning and returns None.
	/// </summary>
	public static infoPopupPictureType levelParamsToPopupPictureType (LevelParams level)
	{
		if (level.type == PrefsKeys.LevelType.Garden) {
			if (level.number == 0) {
				return infoPopupPictureType.NewLevelUnlocked_Garden_1;
			} else if (level.number == 1) {
				return infoPopupPictureType.NewLevelUnlocked_Garden_2;
			} else if (level.number == 2) {
				return infoPopupPictureType.NewLevelUnlocked_Garden_3;
			} else if(level.number == 4){
                return infoPopupPictureType.NewLevelUnlocked_Garden_5;
            }
		} else if (level.type == PrefsKeys.LevelType.House) {
			if (level.number == 3) {
			return infoPopupPictureType.NewLevelUnlocked_House_4;
			}
		}
		Debug.LogWarning ("PopupInfo, levelParamsToPopupPictureType(), level enum does not exist!");
		return infoPopupPictureType.None;
	}

	[Serializable]
	/* PopupInfo - PopupPicture
		 * 
		 */
	public class PopupPictures
	{
		public GameObject Picture;
		public infoPopupPictureType pictureType;
	}

	/* 
	 * PopupInfo - GUI Elements
	 * 
	 */
	[Serializable]
	public class GUIElements
	{
		public UILabel mainLabel;
		public UILabel titleBarText;
		public UISprite titleBar;
		public PanelAnimationInfo mainData;
		public PanelAnimationInfo close;
		public PanelAnimationInfo yes;
		public PanelAnimationInfo no;
		public PanelAnimationInfo ok;
		public PopupPictures[] pictures;
	}
	
	public void setInfoData (infoPopupCloseType infoCloseType, string text, infoPopupPictureType picture, bool onlyTitle = false,
	                         PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		closeType = infoCloseType;
		
		// The title bar sprite is drawn only for title-only text, which then goes in the bar and
		// clears the main label; otherwise the text goes in the main label and the bar text is
		// cleared.
		elements.titleBar.enabled = onlyTitle;
		
		if (onlyTitle) {
            
			elements.titleBarText.text = text;
			elements.mainLabel.text = string.Empty;
		} else {
			elements.titleBarText.text = string.Empty;
			elements.mainLabel.text = text;
		}

		//将界面上所有的图标更改为传入的相应图标
		for (int i=0; i< elements.pictures.Length; i++) {
			// Every entry whose type equals picture is activated and all others deactivated, so a
			// type with no entry, such as None when none is listed, hides every picture.
			if (elements.pictures [i].pictureType == picture) {
				NGUITools.SetActive (elements.pictures [i].Picture, true);
			} else {
				NGUITools.SetActive (elements.pictures [i].Picture, false);
			}
		}

		

		this.callbackMethod = callbackMethod;
		this.args = args;
	}

	public void setInfoData (PopupInfoPriority popupInfo)
	{
		setInfoData (popupInfo.CloseType, popupInfo.Text, popupInfo.Picture, popupInfo.TitleOnly, popupInfo.CallbackMethod, popupInfo.Args);
	}
	
	public void showPopup (bool show)
	{
		elements.mainData.Animate (show, false);
		// When show is false every button is animated out in every branch, so hiding works
		// whatever the close type.
		switch (closeType) {
		case infoPopupCloseType.Close:
			elements.close.Animate (show, false);
			elements.yes.Animate (false, false);
			elements.no.Animate (false, false);
			elements.ok.Animate (false, false);
			break;
		case infoPopupCloseType.Ok:
			elements.close.Animate (false, false);
			elements.yes.Animate (false, false);
			elements.no.Animate (false, false);
			elements.ok.Animate (show, false);
			break;
		case infoPopupCloseType.YesNo:
			elements.close.Animate (false, false);
			elements.yes.Animate (show, false);
			elements.no.Animate (show, false);
			elements.ok.Animate (false, false);
			break;
		}
	}
	
	/// <summary>
	/// The callback is not cleared, so it runs again on each call until the next setInfoData
	/// replaces it.
	/// </summary>
	public void callbackIfExist ()
	{
		if (callbackMethod != null) {
			callbackMethod (args);
		}
	}
}

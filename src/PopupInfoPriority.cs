/*
 * Read-only record of one queued info popup, holding what PopupInfo.setInfoData needs plus a
 * priority. PopupController sorts queued entries by Priority ascending, so lower numbers show
 * first: POPUP_PRIOTITY_RATER at 2 shows before POPUP_PRIOTITY_LOW at 50.
 */
using UnityEngine;

public class PopupInfoPriority
{

	private int priority;
	private string text;
	private PopupInfo.infoPopupCloseType closeType;
	private PopupInfo.infoPopupPictureType picture;
	private bool titleOnly;
	private PopupCallbackManager.popupCallbackMethod callbackMethod;
	private object[] args;

	public const int POPUP_PRIOTITY_RATER = 2;
	public const int POPUP_PRIOTITY_TIME_CHALLENGE = 5;
	public const int POPUP_PRIOTITY_NEW_HOUSE = 10;
	public const int POPUP_PRIOTITY_NEW_CAT = 20;
	public const int POPUP_PRIOTITY_NEW_ITEM = 30;
	public const int POPUP_PRIOTITY_INFO = 40;
	public const int POPUP_PRIOTITY_LOW = 50;

	public PopupInfoPriority (int priority, PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture,
	                          bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		this.priority = priority;
		this.text = text;
		this.closeType = closeType;
		this.picture = picture;
		this.titleOnly = titleOnly;
		this.callbackMethod = callbackMethod;
		// The array reference is kept as passed, so later changes to the caller's array show up
		// when the callback runs.
		this.args = args;
	}

	public int Priority {
		get{ return priority; }
	}

	public string Text {
		get{ return text; }
	}

	public PopupInfo.infoPopupCloseType CloseType {
		get{ return closeType; }
	}

	public PopupInfo.infoPopupPictureType Picture {
		get{ return picture; }
	}

	public bool TitleOnly {
		get{ return titleOnly; }
	}

	public PopupCallbackManager.popupCallbackMethod CallbackMethod {
		get{ return callbackMethod; }
	}

	public object[] Args {
		get{ return args; }
	}
}

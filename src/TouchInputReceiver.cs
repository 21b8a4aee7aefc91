/*
 * Subscribes to EasyTouch's static events while enabled and filters them before passing them to
 * TouchBindings. Taps and the start of a touch or swipe are dropped when they land in a reserved
 * screen area; accepted starts are stored in gestures, and later move and end events are forwarded
 * only when their start position matches a stored one, with end events removing it again. Joystick
 * events pass through unfiltered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchInputReceiver : MonoBehaviour
{
	private EasyTouch easyTouch;

	private List<Gesture> gestures;

	/// <summary>
	/// When set, swipes from any finger other than index 0 are not tracked.
	/// </summary>
	public bool swipeWithFirstFingerOnly;

	public bool checkReservedAreas = true;

	public bool simpleTouchEnabled = true;

	public bool singleTapEnabled = true;

	public bool doubleTapEnabled = true;

	public bool isSwipeAroundJoystickLimited = true;

	public TouchBindings touchBindings;

	public bool swipeEnabled;

	public float horizontalSwipeLimit = 0.36f;

	public float verticalSwipeLimit = 0.54f;

	/// <summary>
	/// Pixel size of the bottom-left no-swipe rectangle, computed once in Awake, so a later screen
	/// size change keeps the old values.
	/// </summary>
	private float horizontalLimitPixels;

	private float verticalLimitPixels;

	private void Awake()
	{
		// Example: on 1920x1080, 0.54 and 0.36 give a rectangle 691.2 wide and 583.2 high.
		this.verticalLimitPixels = Screen.height * this.verticalSwipeLimit;
		this.horizontalLimitPixels = Screen.width * this.horizontalSwipeLimit;
		// Requires a scene object named EasyTouch; if none exists, Find returns null and this line
		// throws.
		this.easyTouch = GameObject.Find("EasyTouch").GetComponent<EasyTouch>();
		this.gestures = new List<Gesture>();
	}

	/// <summary>
	/// Checks four sources in order and stops at the first hit: the library's reservedAreas as
	/// given, the bottom-left rectangle when isSwipeAroundJoystickLimited is set, GUI areas, then
	/// virtual areas, all compared in screen coordinates with the origin at the bottom left.
	/// </summary>
	public bool IsTouchReservedArea(Vector2 touchPosition)
	{
		bool isReserved = false;
		int i = 0;
		Rect rect = new Rect(0f, 0f, 0f, 0f);
		while (!isReserved && i < this.easyTouch.reservedAreas.Count)
		{
			isReserved = this.easyTouch.reservedAreas[i].Contains(touchPosition);
			i++;
		}
		i = 0;
		if (!isReserved && this.isSwipeAroundJoystickLimited)
		{
			rect = new Rect(0f, 0f, this.horizontalLimitPixels, this.verticalLimitPixels);
			isReserved = rect.Contains(touchPosition);
		}
		while (!isReserved && i < this.easyTouch.reservedGuiAreas.Count)
		{
			Rect guiArea = this.easyTouch.reservedGuiAreas[i];
			// GUI rects have a top-left origin, so y is flipped: on a 1080 high screen, a rect at
			// y 0 and 100 high becomes y 980.
			rect = new Rect(guiArea.x, Screen.height - guiArea.y - guiArea.height, guiArea.width, guiArea.height);
			isReserved = rect.Contains(touchPosition);
			i++;
		}
		i = 0;
		while (!isReserved && i < this.easyTouch.reservedVirtualAreas.Count)
		{
			// Virtual areas are first converted to real pixels, then flipped the same way.
			rect = VirtualScreen.GetRealRect(this.easyTouch.reservedVirtualAreas[i]);
			rect = new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height);
			isReserved = rect.Contains(touchPosition);
			i++;
		}
		return isReserved;
	}

	private void On_DoubleTap(Gesture gesture)
	{
		if (!this.checkReservedAreas || !this.IsTouchReservedArea(gesture.position))
		{
			this.touchBindings.doubleTap(gesture);
		}
	}

	private void On_JoystickMove(MovingJoystick move)
	{
		this.touchBindings.joystickMoveStay(move);
	}

	private void On_JoystickMoveEnd(MovingJoystick move)
	{
		this.touchBindings.joystickMoveEnd(move);
	}

	private void On_JoystickMoveStart(MovingJoystick move)
	{
		this.touchBindings.joystickMoveStart(move);
	}

	private void On_SimpleTap(Gesture gesture)
	{
		if (!this.checkReservedAreas || !this.IsTouchReservedArea(gesture.position))
		{
			this.touchBindings.singleTap(gesture);
		}
	}

	private void On_Swipe(Gesture gesture)
	{
		// Moves are forwarded only for gestures whose start was accepted, so drags begun in a
		// reserved area never reach the camera.
		if (this.ifGestureExists(gesture))
		{
			this.touchBindings.swipeStay(gesture);
		}
	}

	private void On_SwipeEnd(Gesture gesture)
	{
		if (this.ifGestureExists(gesture))
		{
			this.touchBindings.swipeUp(gesture);
			this.gestures.Remove(gesture);
		}
	}

	private void On_SwipeStart(Gesture gesture)
	{
		if (this.swipeWithFirstFingerOnly && gesture.fingerIndex != 0)
		{
			return;
		}
		if (!this.checkReservedAreas || !this.IsTouchReservedArea(gesture.position))
		{
			this.gestures.Add(gesture);
			this.touchBindings.swipeDown(gesture);
		}
	}

	private void On_TouchDown(Gesture gesture)
	{
		if (this.ifGestureExists(gesture))
		{
			this.touchBindings.touchStay(gesture);
		}
	}

	private void On_TouchStart(Gesture gesture)
	{
		if (this.checkReservedAreas && this.IsTouchReservedArea(gesture.position))
		{
			return;
		}
		this.gestures.Add(gesture);
		this.touchBindings.touchDown(gesture);
	}

	private void On_TouchUp(Gesture gesture)
	{
		if (this.ifGestureExists(gesture))
		{
			this.touchBindings.touchUp(gesture);
			this.gestures.Remove(gesture);
		}
	}

	private bool ifGestureExists(Gesture gesture)
	{
		// Matching is by startPosition alone, so two tracked gestures starting at the same point
		// count as one.
		if (this.gestures == null || this.gestures.Count < 1)
		{
			return false;
		}
		foreach (Gesture tracked in this.gestures)
		{
			if (tracked.startPosition != gesture.startPosition)
			{
				continue;
			}
			return true;
		}
		return false;
	}

	private void OnDestroy()
	{
		this.UnsubscribeEvents();
	}

	private void OnDisable()
	{
		// Unsubscribing in both OnDisable and OnDestroy does no harm, since removing a handler
		// that is not attached does nothing.
		this.UnsubscribeEvents();
	}

	private void OnEnable()
	{
		this.SubscribeEvents();
	}

	private void SubscribeEvents()
	{
		// The same flags decide what UnsubscribeEvents removes, so they must not change while the
		// component is enabled or some handlers stay attached.
		if (this.swipeEnabled)
		{
			EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(this.On_SwipeStart);
			EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(this.On_Swipe);
			EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(this.On_SwipeEnd);
		}
		if (this.simpleTouchEnabled)
		{
			EasyTouch.On_TouchStart += new EasyTouch.TouchStartHandler(this.On_TouchStart);
			EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(this.On_TouchDown);
			EasyTouch.On_TouchUp += new EasyTouch.TouchUpHandler(this.On_TouchUp);
		}
		if (this.singleTapEnabled)
		{
			EasyTouch.On_SimpleTap += new EasyTouch.SimpleTapHandler(this.On_SimpleTap);
		}
		if (this.doubleTapEnabled)
		{
			EasyTouch.On_DoubleTap += new EasyTouch.DoubleTapHandler(this.On_DoubleTap);
		}
	}

	private void Update()
	{
	}

	private void UnsubscribeEvents()
	{
		if (this.swipeEnabled)
		{
			EasyTouch.On_SwipeStart -= new EasyTouch.SwipeStartHandler(this.On_SwipeStart);
			EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(this.On_Swipe);
			EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(this.On_SwipeEnd);
		}
		if (this.simpleTouchEnabled)
		{
			EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(this.On_TouchStart);
			EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(this.On_TouchDown);
			EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(this.On_TouchUp);
		}
		if (this.singleTapEnabled)
		{
			EasyTouch.On_SimpleTap -= new EasyTouch.SimpleTapHandler(this.On_SimpleTap);
		}
		if (this.doubleTapEnabled)
		{
			EasyTouch.On_DoubleTap -= new EasyTouch.DoubleTapHandler(this.On_DoubleTap);
		}
	}
}

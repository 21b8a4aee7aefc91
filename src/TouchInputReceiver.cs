using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchInputReceiver : MonoBehaviour
{
	private EasyTouch easyTouch;

	private List<Gesture> gestures;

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

	private float horizontalLimitPixels;

	private float verticalLimitPixels;

	public TouchInputReceiver()
	{
	}

	private void Awake()
	{
		this.verticalLimitPixels = (float)Screen.height * this.verticalSwipeLimit;
		this.horizontalLimitPixels = (float)Screen.width * this.horizontalSwipeLimit;
		this.easyTouch = GameObject.Find("EasyTouch").GetComponent<EasyTouch>();
		this.gestures = new List<Gesture>();
	}

	public bool IsTouchReservedArea(Vector2 touchPosition)
	{
		bool flag = false;
		int zero = 0;
		Rect rect = new Rect(0f, 0f, 0f, 0f);
		while (!flag && zero < this.easyTouch.reservedAreas.Count)
		{
			Rect item = this.easyTouch.reservedAreas[zero];
			flag = item.Contains(touchPosition);
			zero++;
		}
		zero = 0;
		if (!flag && this.isSwipeAroundJoystickLimited)
		{
			rect = new Rect(0f, 0f, this.horizontalLimitPixels, this.verticalLimitPixels);
			flag = rect.Contains(touchPosition);
		}
		while (!flag && zero < this.easyTouch.reservedGuiAreas.Count)
		{
			Rect rect1 = this.easyTouch.reservedGuiAreas[zero];
			rect = new Rect(rect1.x, (float)Screen.height - this.easyTouch.reservedGuiAreas[zero].y - this.easyTouch.reservedGuiAreas[zero].height, this.easyTouch.reservedGuiAreas[zero].width, this.easyTouch.reservedGuiAreas[zero].height);
			flag = rect.Contains(touchPosition);
			zero++;
		}
		zero = 0;
		while (!flag && zero < this.easyTouch.reservedVirtualAreas.Count)
		{
			rect = VirtualScreen.GetRealRect(this.easyTouch.reservedVirtualAreas[zero]);
			rect = new Rect(rect.x, (float)Screen.height - rect.y - rect.height, rect.width, rect.height);
			flag = rect.Contains(touchPosition);
			zero++;
		}
		return flag;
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
		if (this.gestures == null || this.gestures.Count < 1)
		{
			return false;
		}
		foreach (Gesture gesture1 in this.gestures)
		{
			if (gesture1.startPosition != gesture.startPosition)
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
		this.UnsubscribeEvents();
	}

	private void OnEnable()
	{
		this.SubscribeEvents();
	}

	private void SubscribeEvents()
	{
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

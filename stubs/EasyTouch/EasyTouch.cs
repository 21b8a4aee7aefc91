// Replacement for the EasyTouch kit: turns the host's touches (Input.touches) into EasyTouch's
// gesture events (touch start/down/up, simple and double tap, swipe start/swipe/end), and drives
// the virtual joystick, which sends its moves to a receiver object.
using System.Collections.Generic;
using UnityEngine;

public class Gesture
{
	public int fingerIndex;
	public Vector2 position;
	public Vector2 startPosition;
	public Vector2 deltaPosition;
	public float actionTime;
}

public static class VirtualScreen
{
	/// <summary>
	/// Gives the rect back unchanged; EasyTouch's VirtualScreen scales a rect from its virtual
	/// resolution to the real screen.
	/// </summary>
	public static Rect GetRealRect (Rect rect) { return rect; }
}

public class EasyTouch : MonoBehaviour
{
	public delegate void TouchStartHandler (Gesture gesture);
	public delegate void TouchDownHandler (Gesture gesture);
	public delegate void TouchUpHandler (Gesture gesture);
	public delegate void SimpleTapHandler (Gesture gesture);
	public delegate void DoubleTapHandler (Gesture gesture);
	public delegate void SwipeStartHandler (Gesture gesture);
	public delegate void SwipeHandler (Gesture gesture);
	public delegate void SwipeEndHandler (Gesture gesture);

	public static event TouchStartHandler On_TouchStart;
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;
	public static event SimpleTapHandler On_SimpleTap;
	public static event DoubleTapHandler On_DoubleTap;
	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;

	/// <summary>
	/// This stub never reads the reserved areas, so touches inside them still raise gestures;
	/// EasyTouch leaves such touches out.
	/// </summary>
	public List<Rect> reservedAreas = new List<Rect> ();
	public List<Rect> reservedGuiAreas = new List<Rect> ();
	public List<Rect> reservedVirtualAreas = new List<Rect> ();
	public float swipeTolerance = 10f;
	public float doubleTapTime = 0.3f;

	readonly Dictionary<int, Gesture> fingers = new Dictionary<int, Gesture> ();
	readonly HashSet<int> swiping = new HashSet<int> ();
	float lastTapTime = -10f;

	void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.GetTouch (i);
			Gesture g;
			if (t.phase == TouchPhase.Began || !fingers.TryGetValue (t.fingerId, out g)) {
				g = new Gesture { fingerIndex = t.fingerId, position = t.position, startPosition = t.position, actionTime = Time.time };
				fingers[t.fingerId] = g;
				swiping.Remove (t.fingerId);
				if (On_TouchStart != null) On_TouchStart (g);
				continue;
			}
			g.deltaPosition = t.position - g.position;
			g.position = t.position;
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				fingers.Remove (t.fingerId);
				if (swiping.Remove (t.fingerId)) {
					if (On_SwipeEnd != null) On_SwipeEnd (g);
				} else if (Time.time - lastTapTime < doubleTapTime) {
					lastTapTime = -10f;
					if (On_DoubleTap != null) On_DoubleTap (g);
				} else {
					lastTapTime = Time.time;
					if (On_SimpleTap != null) On_SimpleTap (g);
				}
				if (On_TouchUp != null) On_TouchUp (g);
				continue;
			}
			if (On_TouchDown != null) On_TouchDown (g);
			if (!swiping.Contains (t.fingerId) && (g.position - g.startPosition).magnitude > swipeTolerance) {
				swiping.Add (t.fingerId);
				if (On_SwipeStart != null) On_SwipeStart (g);
			} else if (swiping.Contains (t.fingerId) && On_Swipe != null) On_Swipe (g);
		}
	}
}

public class MovingJoystick
{
	public Vector2 joystickValue;
	public Vector2 joystickAxis;
}

/// <summary>A joystick zone on the screen: a finger inside it moves the joystick, and each move is
/// sent to receiverGameObject as On_JoystickMoveStart, On_JoystickMove and On_JoystickMoveEnd.</summary>
public class EasyJoystick : MonoBehaviour
{
	public Vector2 JoystickPositionOffset = new Vector2 (150, 150);
	public float ZoneRadius = 100f;
	public float TouchSize = 30f;
	public Color areaColor = Color.white;
	public Color touchColor = Color.white;
	public GameObject receiverGameObject;

	int finger = -1;

	void Update ()
	{
		GameObject receiver = receiverGameObject != null ? receiverGameObject : gameObject;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.GetTouch (i);
			Vector2 offset = t.position - JoystickPositionOffset;
			if (finger < 0 && t.phase == TouchPhase.Began && offset.magnitude <= ZoneRadius) {
				finger = t.fingerId;
				receiver.SendMessage ("On_JoystickMoveStart", Move (offset), SendMessageOptions.DontRequireReceiver);
			} else if (t.fingerId == finger) {
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
					finger = -1;
					receiver.SendMessage ("On_JoystickMoveEnd", new MovingJoystick (), SendMessageOptions.DontRequireReceiver);
				} else receiver.SendMessage ("On_JoystickMove", Move (offset), SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	MovingJoystick Move (Vector2 offset)
	{
		Vector2 v = offset / ZoneRadius;
		if (v.magnitude > 1f) v = v.normalized;
		return new MovingJoystick { joystickValue = v, joystickAxis = v };
	}
}

/*
 * Maps touch gestures and joystick events to InputController: taps jump or double-jump, joystick
 * motion moves, and swipe and touch drags rotate the camera, with the final delta ending the
 * rotation.
 */
using UnityEngine;

public class TouchBindings : MonoBehaviour
{
	public InputController inputController;

	public float doubleJumpTime = 0.3f;

	private float lastJumpTime = -50f;

	public void buttonJumpDown()
	{
		// With 0.3, presses at 5.0 and 5.2 give a jump then a double jump, and the reset to -50
		// makes a third press at 5.4 a plain jump.
		if (Time.time >= this.lastJumpTime + this.doubleJumpTime)
		{
			this.inputController.jump();
			this.lastJumpTime = Time.time;
		}
		else
		{
			this.inputController.doubleJump();
			this.lastJumpTime = -50f;
		}
	}

	public void doubleTap(Gesture gesture)
	{
		this.inputController.doubleJump();
	}

	public void joystickMoveEnd(MovingJoystick move)
	{
		this.inputController.endMove(move.joystickValue);
	}

	public void joystickMoveStart(MovingJoystick move)
	{
	}

	public void joystickMoveStay(MovingJoystick move)
	{
		// Called for each joystick move event, so movement keeps updating while the stick is held.
		this.inputController.move(move.joystickValue);
	}

	public void singleTap(Gesture gesture)
	{
		this.inputController.jump();
	}

	public void swipeDown(Gesture gesture)
	{
		this.inputController.processSwipe(gesture.deltaPosition);
	}

	public void swipeStay(Gesture gesture)
	{
		this.inputController.processSwipe(gesture.deltaPosition);
	}

	public void swipeUp(Gesture gesture)
	{
		this.inputController.endSwipeWithValue(gesture.deltaPosition);
	}

	public void touchDown(Gesture gesture)
	{
	}

	public void touchStay(Gesture gesture)
	{
		this.inputController.processSwipe(gesture.deltaPosition);
	}

	public void touchUp(Gesture gesture)
	{
		this.inputController.endSwipeWithValue(gesture.deltaPosition);
	}
}

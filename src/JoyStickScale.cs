/*
 * Sizes and places the joystick once at Start from the screen diagonal in inches: tablet settings
 * above TabletInchSizeThreshold, small-phone settings below SmallPhoneInchSizeThreshold, and the
 * joystick's own values in between.
 */
using UnityEngine;

public class JoyStickScale : MonoBehaviour
{
	public Vector2 TabletOffset;

	public Vector2 SmallPhoneOffset;
	
	private EasyJoystick joystick;

	public double TabletInchSizeThreshold = 8;

	public float TabletAreaRadius = 100f;

	public float TabletTouchRadius = 90f;

	public double SmallPhoneInchSizeThreshold = 4.6;

	public float SmallPhoneAreaRadius = 140f;

	public float SmallPhoneTouchRadius = 115f;

	private void Awake()
	{
		this.joystick = base.GetComponent<EasyJoystick>();
	}

	private void Start()
	{
		float widthInches = Screen.width / Screen.dpi;
		float heightInches = Screen.height / Screen.dpi;
		// Example: 1080x1920 at 440 dpi gives 2.45 by 4.36 inches, a 5.0 inch diagonal, so neither
		// branch applies.
		double diagonalInches = Mathf.Sqrt(Mathf.Pow(widthInches, 2f) + Mathf.Pow(heightInches, 2f));
		// A zero offset counts as unset and is replaced by a built-in default.
		if (this.TabletOffset.sqrMagnitude == 0f)
		{
			this.TabletOffset = new Vector2(-70f, 70f);
		}
		if (this.SmallPhoneOffset.sqrMagnitude == 0f)
		{
			this.SmallPhoneOffset = new Vector2(-115f, 120f);
		}
		if (diagonalInches > this.TabletInchSizeThreshold)
		{
			this.joystick.ZoneRadius = this.TabletAreaRadius;
			this.joystick.TouchSize = this.TabletTouchRadius;
			this.joystick.JoystickPositionOffset = this.TabletOffset;
		}
		else if (diagonalInches < this.SmallPhoneInchSizeThreshold)
		{
			this.joystick.ZoneRadius = this.SmallPhoneAreaRadius;
			this.joystick.TouchSize = this.SmallPhoneTouchRadius;
			this.joystick.JoystickPositionOffset = this.SmallPhoneOffset;
		}
	}
}

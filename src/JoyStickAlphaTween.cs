/*
 * Fades the EasyJoystick's area and touch colors in or out by tweening their alpha in Update after
 * fade is called.
 */
using UnityEngine;

public class JoyStickAlphaTween : MonoBehaviour
{
	public float fadeDuration = 1f;

	private EasyJoystick joystick;

	private bool fadeAnimation;

	/// <summary>
	/// Starts true, so a first fade(true) is ignored as already faded out.
	/// </summary>
	private bool fadeOut = true;

	private float fadeValue;

	private float currentTime;

	private float fromValue;

	private float toValue = 1f;

	private void Awake()
	{
		this.joystick = base.GetComponent<EasyJoystick>();
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.fadeAnimation)
		{
			// Unscaled time keeps the fade running while timeScale is 0; with fadeDuration 0.5 and
			// 0.1 s frames, progress grows 0.2 per frame and ends after five frames.
			this.currentTime += Time.unscaledDeltaTime / this.fadeDuration;
			this.fadeValue = Mathf.Lerp(this.fromValue, this.toValue, this.currentTime);
			Color color = this.joystick.areaColor;
			this.joystick.areaColor = new Color(color.r, color.g, color.b, this.fadeValue);
			color = this.joystick.touchColor;
			this.joystick.touchColor = new Color(color.r, color.g, color.b, this.fadeValue);
			if (this.currentTime >= 1f)
			{
				this.fadeAnimation = false;
				if (this.fadeOut)
				{
					this.joystick.enabled = false;
				}
			}
		}
	}

	public void fade(bool fadeOut)
	{
		if (this.fadeOut == fadeOut)
		{
			return;
		}
		this.currentTime = 0f;
		this.fadeAnimation = true;
		this.fadeOut = fadeOut;
		if (fadeOut)
		{
			this.fromValue = 1f;
			this.toValue = 0f;
			return;
		}
		this.joystick.enabled = true;
		this.fromValue = 0f;
		this.toValue = 1f;
	}
}

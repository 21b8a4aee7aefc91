using UnityEngine;

public class JoyStickAlphaTween : MonoBehaviour
{
	public float fadeDuration = 1f;

	private EasyJoystick joystick;

	private bool fadeAnimation;

	private bool fadeOut = true;

	private float fadeValue;

	private float currentTime;

	private float fromValue;

	private float toValue = 1f;

	public JoyStickAlphaTween()
	{
	}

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
			this.currentTime += Time.unscaledDeltaTime / this.fadeDuration;
			this.fadeValue = Mathf.Lerp(this.fromValue, this.toValue, this.currentTime);
			Color color = this.joystick.areaColor;
			float single = this.fadeValue;
			Color color1 = new Color(color.r, color.g, color.b, single);
			this.joystick.areaColor = color1;
			color = this.joystick.touchColor;
			float single1 = this.fadeValue;
			Color color2 = new Color(color.r, color.g, color.b, single1);
			this.joystick.touchColor = color2;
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

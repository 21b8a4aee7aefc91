// Replacement for the NGUI interface kit: widgets keep their state (text, sprite, fill, value) and
// tweens really tween over frames; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth;
	public int width = 100, height = 100;
	public override float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
	public Font trueTypeFont;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public int depth;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

/// <summary>A tap flips the value and sends functionName to eventReceiver.</summary>
public class UIToggle : MonoBehaviour
{
	public bool value;
	public GameObject eventReceiver;
	public string functionName;

	void OnClick ()
	{
		value = !value;
		if (eventReceiver != null && !string.IsNullOrEmpty (functionName)) eventReceiver.SendMessage (functionName, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A drag moves the value (set_value); each change is sent as functionName to eventReceiver.</summary>
public class UISlider : MonoBehaviour
{
	float current = 1f;
	public GameObject eventReceiver;
	public string functionName;

	public float value {
		get { return current; }
		set {
			float v = Mathf.Clamp01 (value);
			if (v == current) return;
			current = v;
			if (eventReceiver != null && !string.IsNullOrEmpty (functionName)) eventReceiver.SendMessage (functionName, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public static class NGUITools
{
	public static void SetActive (GameObject go, bool state) { if (go != null) go.SetActive (state); }
	public static int RandomRange (int min, int max) { return min == max ? min : Random.Range (min, max + 1); }
}

/// <summary>Tweens a value over frames and, at the end, calls callWhenFinished on eventReceiver.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	float direction = 1f;
	float delayLeft;

	protected abstract void Sample (float t);

	public void Play (bool forward)
	{
		direction = forward ? 1f : -1f;
		delayLeft = delay;
		enabled = true;
	}
	public void PlayForward () { Play (true); }
	public void ResetToBeginning () { factor = direction > 0f ? 0f : 1f; Sample (factor); }

	void Update ()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delayLeft > 0f) { delayLeft -= dt; return; }
		factor += direction * (duration > 0f ? dt / duration : 1f);
		bool finished = false;
		if (style == Style.Loop) { if (factor > 1f) factor -= 1f; }
		else if (style == Style.PingPong) { if (factor > 1f || factor < 0f) { factor = Mathf.Clamp01 (factor); direction = -direction; } }
		else if (factor >= 1f || factor <= 0f) { factor = Mathf.Clamp01 (factor); finished = true; }
		// Sampling is linear here; NGUI's tweener also shapes the factor with its easing method
		// and animation curve.
		Sample (factor);
		if (finished) {
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty (callWhenFinished))
				eventReceiver.SendMessage (callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value {
		get { UIRect r = GetComponent<UIRect> (); return r != null ? r.alpha : from; }
		set { UIRect r = GetComponent<UIRect> (); if (r != null) r.alpha = value; }
	}
	protected override void Sample (float t) { value = Mathf.Lerp (from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void Sample (float t) { value = Vector3.Lerp (from, to, t); }
}

/// <summary>Sends functionName to target when the button it sits on is clicked.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	/// <summary>
	/// Sends only on a click; NGUI's UIButtonMessage can also fire on hover, press, release or
	/// double-click, as its trigger field picks.
	/// </summary>
	void OnClick ()
	{
		if (target != null && !string.IsNullOrEmpty (functionName)) target.SendMessage (functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void Sample (float t) { value = Vector3.Lerp (from, to, t); }
}

using UnityEngine;

/// <summary>
/// Shows or hides a panel by fading its alpha or sliding it in from an offset, and switches the
/// colliders of its buttons. A panel that is hidden ends inactive; one that is shown is made active
/// first.
/// </summary>
public class PanelAnimationInfo : MonoBehaviour {

	public bool Fade = true;
	public float FadeDuration = 0.3f;
	public float SlideDuration = 0.3f;
	public Vector3 SlideOffset = new Vector3 (0f, -1000f, 0f);

	private Vector3 shownPosition;
	private bool positionSaved = false;
	private GameObject notifyTarget;
	private string notifyMethod;

	public void Animate (bool show) {
		Animate (show, false);
	}

	/// <summary>With instant, the panel is shown or hidden at once, without a tween.</summary>
	public void Animate (bool show, bool instant) {
		notifyTarget = null;
		notifyMethod = null;
		play (show, instant);
	}

	/// <summary>As Animate, then sends notifyMethod to notifyTarget when the animation ends.</summary>
	public void Animate (bool show, GameObject notifyTarget, string notifyMethod) {
		this.notifyTarget = notifyTarget;
		this.notifyMethod = notifyMethod;
		play (show, false);
	}

	private void play (bool show, bool instant) {
		if (!positionSaved) {
			shownPosition = transform.localPosition;
			positionSaved = true;
		}
		if (show) {
			gameObject.SetActive (true);
		}
		enableCollider (show);
		float duration = instant ? 0f : (Fade ? FadeDuration : SlideDuration);
		UITweener tween;
		if (Fade) {
			TweenAlpha alpha = GetComponent<TweenAlpha> () ?? gameObject.AddComponent<TweenAlpha> ();
			alpha.from = show ? 0f : 1f;
			alpha.to = show ? 1f : 0f;
			tween = alpha;
		} else {
			TweenPosition slide = GetComponent<TweenPosition> () ?? gameObject.AddComponent<TweenPosition> ();
			slide.from = show ? shownPosition + SlideOffset : shownPosition;
			slide.to = show ? shownPosition : shownPosition + SlideOffset;
			tween = slide;
		}
		tween.duration = duration;
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = show ? "animationShown" : "animationHidden";
		tween.ResetToBeginning ();
		tween.PlayForward ();
	}

	private void animationShown () {
		notify ();
	}

	private void animationHidden () {
		gameObject.SetActive (false);
		notify ();
	}

	private void notify () {
		if (notifyTarget != null && !string.IsNullOrEmpty (notifyMethod)) {
			notifyTarget.SendMessage (notifyMethod, SendMessageOptions.DontRequireReceiver);
		}
		notifyTarget = null;
	}

	/// <summary>Switches the colliders of the panel and its buttons, so hidden buttons take no touches.</summary>
	public void enableCollider (bool enable) {
		foreach (Collider c in GetComponentsInChildren<Collider> (true)) {
			c.enabled = enable;
		}
	}
}

/*
 * Shows a localized tip after a random delay, either on start or on request, optionally only once
 * and with a set probability.
 */
using UnityEngine;

public class TipInvoke : MonoBehaviour {

	public bool closeTipWithOk;
	public string textLocalizationKey;
	public float autoFadeDuration;
	public float invokeAfterMin = 0.1f;
	public float invokeAfterMax = 0.1f;
	[Range(0, 1)]
	public float probability = 1.0f;
	public bool invokeOnStart = true;
	public bool activeTip = true;
	public bool activeOnlyOnce = true;

	private void Awake()
	{
		// Hides the object's own renderer. The delays are then clamped so min is at least 0.1 s
		// and max is at least min; for example, 0 and 0.05 both become 0.1.
		if (renderer != null)
		{
			renderer.enabled = false;
		}

		if (invokeAfterMin < 0.1f)
			invokeAfterMin = 0.1f;

		if (invokeAfterMax < invokeAfterMin)
			invokeAfterMax = invokeAfterMin;

		if (invokeOnStart)
			Invoke("showTip", UnityEngine.Random.Range(invokeAfterMin, invokeAfterMax));
	}

	public void invokeTip()
	{
		if (activeTip)
			Invoke("showTip", UnityEngine.Random.Range(invokeAfterMin, invokeAfterMax));
	}

	public void showTip()
	{
		// Cancelling every pending Invoke first means queued duplicates never show a second tip.
		CancelInvoke();

		if (activeOnlyOnce)
		{
			if (activeTip)
				activeTip = false;
			else return;
		}

		if (UnityEngine.Random.value <= probability)
			TipController.Instance.showTip(closeTipWithOk, Localization.Get(textLocalizationKey), autoFadeDuration);
	}

	public void breakInvoke()
	{
		this.CancelInvoke("showTip");
	}
}

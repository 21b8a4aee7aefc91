/*
 * Sets up one loading indicator from inspector flags and drives it with a progress value. Start
 * switches the flagged indicators on, but only the first of bar, sliced circle and rotating
 * circle, and logs a warning for each extra one or an error if there are none. setProgress feeds
 * that same indicator. animatePanelWithNotify plays the panel's exit animation, which notifies the
 * caller, while fading a black overlay out.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(PanelAnimationInfo))]
public class LoadingBar : MonoBehaviour 
{
	[Serializable]
	public class GUIElements
	{
		public UISlider progressBar;
		public UILabel progressBarPercentage;
		public UISprite slicedCircle;
		public Transform rotatingCircle;
		public GameObject loadingSign;
                public UIPanel statickBlackPanel;
	}

	public bool isOn;
	public bool progressBar;
	public bool progressBarWithPercentage;
	public bool slicedCircle;
	public bool rotatingCircle;
	public GUIElements GUIelements;
	public bool loadingSign = true;
	public float rotationSpeed = 3;
	public bool rotationAffectedByProgress = false;

	private float progress;
	private PanelAnimationInfo panelAnimation;
	
	void Start ()
	{
		// When off, nothing is configured and panelAnimation stays unset.
		if (!isOn)
			return;

		panelAnimation = GetComponent<PanelAnimationInfo>();

		bool activeOne = false;

		if (loadingSign)
		{
			NGUITools.SetActive(GUIelements.loadingSign, true);
		}
		else
		{
			NGUITools.SetActive(GUIelements.loadingSign, false);
		}

		if (progressBar || progressBarWithPercentage)
		{
			activeOne = true;
			NGUITools.SetActive(GUIelements.progressBar.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(GUIelements.progressBar.gameObject, false);
		}

		if (progressBarWithPercentage)
		{
			NGUITools.SetActive(GUIelements.progressBarPercentage.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(GUIelements.progressBarPercentage.gameObject, false);
		}

		// The circle is only switched on if no bar is already active; otherwise its state is left
		// alone and a warning is logged.
		if (slicedCircle)
		{
			if (activeOne == true)
			{
				warningTooManyLoadingObjects();
			}
			else
			{
				activeOne = true;
				NGUITools.SetActive(GUIelements.slicedCircle.gameObject, true);
			}
		}
		else
		{
			NGUITools.SetActive(GUIelements.slicedCircle.gameObject, false);
		}

		if (rotatingCircle)
		{
			if (activeOne == true)
			{
				warningTooManyLoadingObjects();
			}
			else
			{
				activeOne = true;
				NGUITools.SetActive(GUIelements.rotatingCircle.gameObject, true);
			}
		}
		else
		{
			NGUITools.SetActive(GUIelements.rotatingCircle.gameObject, false);
		}

		if (activeOne == false)
		{
			errorNoLoadingObjects();
		}
	}

	/// <summary>
	/// Uses the same order as Start, so only the indicator Start activated is updated.
	/// </summary>
	public void setProgress(float progress)
	{
		this.progress = progress;

		if (progressBar || progressBarWithPercentage)
		{
			GUIelements.progressBar.value = this.progress;
		}

		else if (slicedCircle)
		{
			GUIelements.slicedCircle.fillAmount = this.progress;
		}

		else if (rotatingCircle)
		{
			// Each call adds a rotation in degrees instead of setting an angle, so the spin rate
			// depends on how often this is called; with speed 3 and progress 0.5 a step is 1.5
			// degrees.
			if (rotationAffectedByProgress)
				GUIelements.rotatingCircle.Rotate(Vector3.forward, rotationSpeed * progress);
			else 
				GUIelements.rotatingCircle.Rotate(Vector3.forward, rotationSpeed);
		}
	}

	public void animatePanelWithNotify(GameObject notifyThis, string useThisMethod)
	{
		panelAnimation.Animate(false, notifyThis, useThisMethod);
                // Adds a TweenAlpha to the black overlay that fades it from 1 to 0 over the same
                // fade or slide duration the panel animation uses.
                TweenAlpha alphaTween = GUIelements.statickBlackPanel.gameObject.AddComponent<TweenAlpha>();
                alphaTween.ResetToBeginning();
                alphaTween.from = 1;
                alphaTween.to = 0;

                if (panelAnimation.Fade)
                {
                        alphaTween.duration = panelAnimation.FadeDuration;
                }
                else
                {
                        alphaTween.duration = panelAnimation.SlideDuration;
                }

                alphaTween.PlayForward();
	}

	private void warningTooManyLoadingObjects()
	{
		Debug.LogWarning("Too many loading objects enabled!, Try to choose only one in " + name + ".");
	}

	private void errorNoLoadingObjects()
	{
		Debug.LogError("No loading object enabled!, Try to choose one in " + name + ".");
	}
}

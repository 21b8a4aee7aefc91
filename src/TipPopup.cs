/*
 * Runs a tip popup that shows text with either a single OK button or yes and no buttons. A new tip
 * fades out any visible one, waits TIP_SWITCH_DURATION in real time, then sets and animates in the
 * new tip. An optional autoHide coroutine hides it after a delay, and pressing yes runs a stored
 * callback with its arguments. A time challenge tip blocks showTip until hideTip clears the flag.
 */
using UnityEngine;
using System.Collections;

public class TipPopup : MonoBehaviour
{
    [System.Serializable]
    public class tipGUI 
    {
        public UILabel tipText;
        public PanelAnimationInfo backgroundAnimation;
        public PanelAnimationInfo okAnimation;
        public PanelAnimationInfo noAnimation;
        public PanelAnimationInfo yesAnimation;
    }
    /// <summary>
    /// Holds the values of one tip request so the switch coroutine applies them after its wait,
    /// instead of reading the fields as they are at call time.
    /// </summary>
    public class tipData
    {
        public tipData(float autoFadeDuration, bool closeWithOk, string text, bool timeChallenge, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
        {
            this.autoFadeDuration = autoFadeDuration;
            this.closeWithOk = closeWithOk;
            this.text = text;
            this.timeChallenge = timeChallenge;
            this.callbackMethod = callbackMethod;
            this.args = args;
        }

        public float AutoFadeDuration
        {
            get 
            {
                return autoFadeDuration;
            }
        }

        public bool CloseWithOk
        {
            get 
            {
                return closeWithOk;
            }
        }

        public string Text
        {
            get 
            {
                return text;
            }
        }

        public bool TimeChallenge
        {
            get
            {
                return timeChallenge;
            }
        }

        public PopupCallbackManager.popupCallbackMethod CallbackMethod
        {
            get 
            {
                return callbackMethod;
            }
        }

        public object[] Args
        {
            get
            {
                return args;
            }
        }

        float autoFadeDuration;
        bool closeWithOk;
        string text;
        bool timeChallenge;
        PopupCallbackManager.popupCallbackMethod callbackMethod;
        object[] args;
    }

    /// <summary>
    /// Measured in real time, so the wait is unaffected by Time.timeScale.
    /// </summary>
    const float TIP_SWITCH_DURATION = 1.0f; //in seconds
    bool isVisible = false;
    public tipGUI guiElements;
    float autoFadeDuration;
    /// <summary>
    /// Chooses which buttons animateShow uses. During a switch, the fade-out uses the old tip's
    /// value because setTip runs afterwards.
    /// </summary>
    bool closeWithOk;
    string text;
    bool timeChallenge;
    PopupCallbackManager.popupCallbackMethod callbackMethod;
    object[] args;

    void Start()
    {
        timeChallenge = false;
        autoFadeDuration = 0.0f;
        closeWithOk = true;
        text = string.Empty;
        isVisible = false;
        Chinesization();
    }

    void setTip(bool closeWithOk, string text, float autoFadeDuration = 0.0f, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
    {
        this.text = text;
        this.autoFadeDuration = autoFadeDuration;
        this.closeWithOk = closeWithOk;
        guiElements.tipText.text = text;
        this.callbackMethod = callbackMethod;
        this.args = args;
        isVisible = true;
    }

    public void showTip(bool closeWithOk, string text, float autoFadeDuration = 0.0f, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
    {
        // While a time challenge tip is up, ordinary tips are dropped rather than queued.
        if (timeChallenge)
            return;

        // Stops a pending auto-hide left by the previous tip so it cannot close the new tip early.
        StopCoroutine("autoHide");

        if (autoFadeDuration > 0.0f)
        {
            // The delay adds TIP_SWITCH_DURATION to cover a possible fade-out wait, so a duration
            // of 3 hides the tip 4 seconds after this call. Starting the coroutine by name is what
            // lets StopCoroutine stop it by name.
            StartCoroutine("autoHide", (autoFadeDuration + TIP_SWITCH_DURATION));
        }

        StartCoroutine(switchToNewTip(new tipData(autoFadeDuration, closeWithOk, text, false, callbackMethod, args)));
    }

    public void showTimeChallengeTip(bool closeWithOk, string text, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
    {
        StopCoroutine("autoHide");

        // Set immediately, before the switch finishes, so showTip calls made during the fade are
        // already blocked.
        timeChallenge = true;
        StartCoroutine(switchToNewTip(new tipData(0.0f, closeWithOk, text, true, callbackMethod, args)));
    }

    public void hideTip()
    {
        // Clearing the flag here is what lets showTip run again after a time challenge tip.
        timeChallenge = false;
        animateShow(false);
        isVisible = false;
    }

    IEnumerator switchToNewTip(tipData tip)
    {
        Debug.Log("nova--TipPopup--switchToNewTip:" + tip.Text);

        // Only a visible tip needs to fade out; otherwise the new tip appears at once.
        if (isVisible == true)
        {
            animateShow(false);

            float timer = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < (timer + TIP_SWITCH_DURATION))
            {
                yield return null;
            }
        }

        // setTip updates closeWithOk before animateShow(true), so the matching buttons appear.
        setTip(tip.CloseWithOk, tip.Text, tip.AutoFadeDuration, tip.CallbackMethod, tip.Args);
        animateShow(true);
    }

    void animateShow(bool show)
    {
        if (show)
        {
            SoundManager.PlayCappedSFX("tip", "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
        }

        // The unused buttons are always animated out, so switching between the two button styles
        // hides the old ones.
        if (closeWithOk)
        {
            guiElements.okAnimation.Animate(show, false);
            guiElements.noAnimation.Animate(false, false);
            guiElements.yesAnimation.Animate(false, false);
        }
        else
        {
            guiElements.okAnimation.Animate(false, false);
            guiElements.noAnimation.Animate(show, false);
            guiElements.yesAnimation.Animate(show, false);
        }

        guiElements.backgroundAnimation.Animate(show, false);
    }

    IEnumerator autoHide(float autoFadeDuration)
    {
        float timer = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < (timer + autoFadeDuration))
        {
            yield return null;
        }
        // Going through hideTip also clears the time challenge flag.
        hideTip();
    }

    public void tipYesPressed()
    {
        // Hides before calling back, so a callback that shows another tip finds nothing visible
        // and that tip appears at once.
        hideTip();

        if (callbackMethod != null)
        {
            callbackMethod(args);
        }
    }

    public void tipNoPressed()
    {
        hideTip();
    }
	
	/// <summary>
	/// Overwrites three button labels found by fixed child paths. If a path is missing, Find
	/// returns null and the GetComponent call throws.
	/// </summary>
	private void Chinesization()
	{
		transform.Find("GUI/PositioningHelper/TipPanel/NoAnimation/GUI/Control - Simple Button/Label").GetComponent<UILabel>().text = "取消";
		transform.Find("GUI/PositioningHelper/TipPanel/YesAnimation/GUI/Control - Simple Button/Label").GetComponent<UILabel>().text = "确定";
        transform.Find("GUI/PositioningHelper/TipPanel/OKAnimation/GUI/Control - Simple Button/Label").GetComponent<UILabel>().text = "确定";
	}
	
	/// <summary>
	/// Logs the name of each ancestor by recursion, from the direct parent up to the root.
	/// </summary>
	private void OnFindParent(Transform child) 
	{
		if (child.transform.parent != null) 
		{
			Debug.Log("find父对象是：" + child.transform.parent.name);
			OnFindParent(child.transform.parent);
		}
	}
}

/*
 * Runs a configurable set of reactions when an object on the chosen layers, and optionally with a
 * tag, enters the trigger collider: text or tip, messages, a sound, saved completion, points and
 * collider shutdown. Awake restores the saved done state and decides whether the collider starts
 * on. desactivate, activate and the delayed variants toggle the same collider, and it can
 * re-enable after timeToReactivate. The entering object is kept so messages can pass it on.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomTrigger : MonoBehaviour {
	public bool isFirstTime = true;
	public string textWhenEntered;
	public bool tipInsteadOfText;
	public float tipDuration = 2f;
	public Color textColor = Color.white;
	public bool destroyCollider = true;
	public bool reactivateColliderLater;
	public float timeToReactivate = 30f;
	public float activateDelayTime = 1f;
	public LayerMask triggerMask;
	public GameObject callObject;
	public string methodName;
	public List<EventReceiverData> otherObjectsToCall;
	public bool saveInPrefs;
	public string prefsID;
	public bool isLevelExclusive;
	public bool isOneTime;
	public bool showTextOnce;
	public bool isTagRequired;
	public string tagIfRequired;
	public int points;
	public bool desactivateOnStart;
	private GameObject objectThatTriggered;
    public bool playSound;
    public PlaySimpleSound simpleSoundToPlay;

    public bool callObjectThatTriggered;

    void Awake() {
		if (saveInPrefs) {
			// An unset ID falls back to the object name, so saved triggers with the same name
			// share one saved flag.
			if(prefsID==null || prefsID == string.Empty){prefsID = gameObject.name;}
			if(isLevelExclusive)isFirstTime = !PrefsKeysInteractions.getInteractionFinished(prefsID, Levels.Instance.getActiveLevel());
			else isFirstTime = !PrefsKeysInteractions.getInteractionFinished(prefsID);
		}

        if (simpleSoundToPlay == null)
            simpleSoundToPlay = gameObject.GetComponent<PlaySimpleSound>();

        // Leaves the collider off and skips the one-time check; only activate or activateDelay
        // turns it back on.
        if (desactivateOnStart){
			collider.enabled = false;
			return;
		}
		
		if (isOneTime && !isFirstTime) {
			desactivate ();
			return;
		}
		
		activate ();
	}

	void OnTriggerEnter(Collider col) {
		// Tests the object's layer bit against the mask: layer 8 gives 1 << 8 = 256, which passes
		// only if bit 8 is set in triggerMask.
		if (((1 << col.gameObject.layer) & triggerMask.value) != 0) {
			if(isTagRequired && col.gameObject.tag!=tagIfRequired)return;
			
			setObjectEntered(col.gameObject);
			processTriggerEntered();
		}
	}
	
	public void setObjectEntered(GameObject go){objectThatTriggered = go;}

    public void processTriggerEntered()
    {
        if (textWhenEntered != null && textWhenEntered != string.Empty)
        {
            // isFirstTime is read from saved prefs in Awake and cleared once the text shows, so
            // showTextOnce shows it once.
            if (!showTextOnce || isFirstTime)
            {
                isFirstTime = false;
                if (tipInsteadOfText)
                {
                    InteractionController.Instance.guiController.showTip(false, true, textWhenEntered, tipDuration);
                }
                else
                {
                    Debug.Log("dev--GustomTrigger--processTriggerEntered==" + textWhenEntered);
                   InteractionController.Instance.guiController.showCompletedComboLabel (textWhenEntered, textColor);
                   
                }
            }
        }

        // methodName is shared: the same method goes to callObject and, with
        // callObjectThatTriggered, to the entering object, and both get the entering object as the
        // argument.
        if (callObject != null && methodName != null && methodName != string.Empty)
        {
            StaticHelpers.SendCustomMessage(callObject, methodName, objectThatTriggered);
        }

        if (callObjectThatTriggered && methodName != null && methodName != string.Empty)
        {
            StaticHelpers.SendCustomMessage(objectThatTriggered, methodName, objectThatTriggered);
        }

		if (otherObjectsToCall != null) {
			int otherObjectsCount = otherObjectsToCall.Count;
			for (int i = 0; i < otherObjectsCount; i++) {
				// Listed receivers get this trigger's own object as the argument, not the object
				// that entered.
				if(otherObjectsToCall[i] != null)
				StaticHelpers.SendCustomMessage(otherObjectsToCall[i].receiver, otherObjectsToCall[i].method, gameObject);
			}
		}

		if (playSound) {
			simpleSoundToPlay.playSound();
		}

		// Completion is saved on every accepted entry, so with isOneTime set the trigger starts
		// switched off in later sessions.
		if (saveInPrefs) {
			if(isLevelExclusive)PrefsKeysInteractions.setInteractionFinished(prefsID, true, Levels.Instance.getActiveLevel());
			else PrefsKeysInteractions.setInteractionFinished(prefsID, true);
		}
		
		if (destroyCollider) {
			desactivate ();
		}

		if (points > 0) {
			PointController.Instance.addPoints(points, string.Empty);
		}
	}

	public void desactivate()
	{
		collider.enabled = false;

		if (reactivateColliderLater) {
			Invoke ("activate", timeToReactivate);
		}
	}

	public void activate()
	{
		collider.enabled = true;
	}

	public void activateDelay()
	{
		Invoke("activate",activateDelayTime);
	}

	public void cancelActivateDelay()
	{
		collider.enabled = false;
		// CancelInvoke with no name cancels every pending Invoke on this component, including a
		// reactivation scheduled by desactivate.
		CancelInvoke ();
	}

	public GameObject ObjectThatTriggered {

		get {
			return objectThatTriggered;
		}
	}

    void Start()
    {
        textWhenEntered = Chinesization(textWhenEntered);
        Debug.Log("dev--Customer--Trigger:" + textWhenEntered);
    }

    /// <summary>
    /// Swaps the text for a fixed replacement when it matches one of two exact English phrases;
    /// other text and null pass through unchanged.
    /// </summary>
    string Chinesization(string name)
    {
        if (name == null)
        {
            return name;
        }
        if (name.Equals("lambs on a run!"))
        {
            name = "小羊在奔跑!";
        }
        if (name.Equals("Catch 'em all"))
        {
            name = "抓住他们所有";
        }
        return name;
    }
}

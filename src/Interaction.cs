/*
 * Runs one in-world interaction. Its trigger collider asks the shared InteractionController to
 * make it the active interaction, and the controller later calls startInteraction and then,
 * through stopActiveInteraction, endInteraction. Awake loads from the prefs store whether this
 * interaction was already finished and how often it was completed, keyed by prefsID and optionally
 * by the active level. startInteraction places the camera and player handles and plays the
 * sequencer found on this object or its children. Once playback ends it waits timeToEndSequence
 * seconds and then asks the controller to stop; with no sequence it stops at once. endInteraction
 * pays the first-time or next-time reward and points, records completion unless that was done at
 * start, and restores the player.
 */
using UnityEngine;
using System;
using WellFired;

[Serializable()]
public class Interaction: MonoBehaviour {

	/// <summary>
	/// Also the fallback for prefsID and the value the controller checks against the player's list
	/// of available interactions.
	/// </summary>
	public InteractionController.InteractionType type;
	/// <summary>
	/// Paid by endInteraction when isFirstTime is true, while rewardNextTime is paid otherwise; a
	/// null reward pays nothing.
	/// </summary>
	public RewardData rewardFirstTime;
	public RewardData rewardNextTime;

	/// <summary>
	/// Together with cinematicNextTime, this decides whether startInteraction switches to the
	/// cinematic camera, using the same first-time or next-time split as the rewards.
	/// </summary>
	public bool cinematicFirstTime;
	public bool cinematicNextTime;

	public bool changesStateToCinematic = true;
	/// <summary>
	/// When true, completion is saved as the interaction starts, and otherwise when it ends; either
	/// way only if saveToPrefs is set.
	/// </summary>
	public bool savePrefsOnStart;
	public bool saveToPrefs = true;
	/// <summary>
	/// Awake replaces an empty or null ID with the type name, so interactions of one type with no
	/// ID share a saved record.
	/// </summary>
	public string prefsID = string.Empty;
	/// <summary>
	/// When true, saved keys get the active level's key appended, so completion is tracked per
	/// level.
	/// </summary>
	public bool isLevelExlusive = false;
	public string startingText = null;
	public Color startingTextColor = Color.red;
	public string completedText = null;
	public Color completedTextColor = Color.red;
	public bool tipInsteadOfStartingText = false;
	public bool tipInsteadOfCompletedText = false;
	public GameObject objectToDisappear = null;
	/// <summary>
	/// Above zero, objectToDisappear is deactivated and reactivated after this many seconds; at
	/// zero or below it is destroyed instead.
	/// </summary>
	public float reappearAfterTime = 0.0f;
	[HideInInspector]
	public Transform cameraHandle = null;
	[HideInInspector]
	public Transform playerHandle = null;
	[HideInInspector]
		public Transform finalPosition = null;
	/// <summary>
	/// Awake sets this to true unless prefs already record this interaction as finished.
	/// </summary>
	public bool isFirstTime;
	public bool positionAroundPlayer = false;
	/// <summary>
	/// Loaded in Awake, then incremented before each save by saveFinishedToPrefs.
	/// </summary>
	public int completedCount = 0;
	[HideInInspector]
	public USSequencer sequence = null;
	/// <summary>
	/// Start resets this to true, and startInteraction clears it when no sequencer exists. All
	/// positioning is then skipped and the interaction ends immediately.
	/// </summary>
	private bool useSequence = true;
	public bool disappearWhenFinished = true;
	public float fractionCompleted;
	public bool freezePlayersRigidbody = true;
	public bool givePartialResourcesFirstTime = false;
	public bool givePartialResourcesNextTime = false;
	public bool positionCinematicCamera = true;
	public bool positionPlayerHandle = true;
	public bool positionCameraHandle = true;
	public bool usePlayersInteractionHandleIfPositioning = true;
	public float timeToEndSequence = 1.0f;
	public int partialPoints = 100;
	public int pointsForCompletion = 0;
	public bool sendMessageOnStart = false;
	public GameObject objectToCallOnStart = null;
	/// <summary>
	/// Message sent to objectToCallOnStart, with this GameObject as argument; an empty name or a
	/// null receiver sends nothing.
	/// </summary>
	public string methodName;
	/// <summary>
	/// When set, the controller starts the interaction as soon as it becomes active instead of
	/// showing the button.
	/// </summary>
	public bool startAutomatically = false;
	/// <summary>
	/// Makes trigger enter and exit do nothing, so only a direct activateInteraction call can
	/// activate it.
	/// </summary>
	public bool ignoreCollision = false;
	public SwapShaderController swapShaderController;
	public bool revertShaderOnEnd;
	public bool revertShaderOnStart = true;


	/// <summary>
	/// prefsID must get its fallback before the loads below, because every key is built from it.
	/// For example, an empty ID with type bath reads "interaction_bath".
	/// </summary>
	void Awake() {	
		isFirstTime = true;
	
		if (prefsID == null || prefsID == string.Empty) {
			prefsID = type.ToString();
		}
		if (saveToPrefs) {
			if (isLevelExlusive) {
				isFirstTime = !PrefsKeysInteractions.getInteractionFinished(prefsID, Levels.Instance.getActiveLevel());
				completedCount = PrefsKeysInteractions.getCompletedCount(prefsID, Levels.Instance.getActiveLevel(), 0);
			}
			else {
				isFirstTime = !PrefsKeysInteractions.getInteractionFinished(prefsID);
				completedCount = PrefsKeysInteractions.getCompletedCount(prefsID, 0);
			}
		}	
		// The subscription re-runs the shader swap check each time a level is set.
		InteractionController.Instance.gameflow.onLevelSet += onLevelSet;
	}
	
	/// <summary>
	/// The sequencer and the swap controller are looked up only when the inspector left them unset.
	/// completedText is then passed through Chinesization once.
	/// </summary>
	void Start () {
		useSequence = true;
		if (sequence == null) {
			sequence = gameObject.GetComponentInChildren<USSequencer>();
		}
		if (swapShaderController == null) {
			swapShaderController = GetComponent<SwapShaderController>();
		}
		completedText = Chinesization (completedText);
	}
	
	/// <summary>
	/// Called by InteractionController.startActiveInteraction after it has updated the GUI, the
	/// game state and the rigidbody constraints.
	/// </summary>
	public void startInteraction() {
		if(sequence==null) {
			useSequence = false;
		}
		if (useSequence) {		
			if ((isFirstTime && cinematicFirstTime) || (!isFirstTime && cinematicNextTime)) {						
				InteractionController.Instance.moveController.camController.toggleCinematic(true, positionCinematicCamera);				
				if (positionCameraHandle) {
					cameraHandle.position = InteractionController.Instance.moveController.camController.cameraCinematic.transform.position;				
					cameraHandle.rotation = InteractionController.Instance.moveController.camController.cameraCinematic.transform.rotation;				
				}
				InteractionController.Instance.moveController.camController.setCinematicTarget(cameraHandle);
			}				
			// positionAroundPlayer moves this object, and with it the sequence, onto the player or
			// the player's interaction handle. Otherwise the handle is moved onto the player, or
			// the player is snapped to an existing handle.
			if (positionAroundPlayer) {
				Transform t = InteractionController.Instance.PlayerTransform;
				if (usePlayersInteractionHandleIfPositioning) {
					t = InteractionController.Instance.InteractionStats.interactionHandle;
				}
				transform.position = t.position;
				transform.rotation = t.rotation;
			}
			else if (positionPlayerHandle) {
				playerHandle.position = InteractionController.Instance.PlayerTransform.position;				
				playerHandle.rotation = InteractionController.Instance.PlayerTransform.rotation;				
			}
			else if(playerHandle!=null){
				InteractionController.Instance.PlayerTransform.position = playerHandle.position;
				InteractionController.Instance.PlayerTransform.rotation = playerHandle.rotation;	
			}
			// Parenting lets the sequence's motion of playerHandle carry the player along.
			if (playerHandle != null) {
				InteractionController.Instance.PlayerTransform.parent = playerHandle;
			}
		}		
		// Disabling the trigger keeps enter and exit events from firing while the interaction
		// runs.
		collider.enabled = false;	
		if (revertShaderOnStart && swapShaderController != null) {
			swapShaderController.RevertAll();
		}
		if (saveToPrefs && savePrefsOnStart) {
			saveFinishedToPrefs();
		}	
		if (sendMessageOnStart) {
			InteractionController.SendCustomMessage(objectToCallOnStart, methodName, gameObject);	
		}	
		if (useSequence) {
			// The handler is attached before Play so the finish event cannot be missed.
			sequence.PlaybackFinished += sequenceFinished;
			sequence.Play();
		}
		else {
			// With no sequence the controller ends the interaction in this same call, which runs
			// endInteraction.
			InteractionController.Instance.stopActiveInteraction();
		}
	}
	
	/// <summary>The interaction ends timeToEndSequence seconds after its sequence has played.</summary>
	private void sequenceFinished(USSequencer finished) {
		// Detaching here keeps later playbacks from stacking handlers.
		finished.PlaybackFinished -= sequenceFinished;
		Invoke("endAfterSequence", timeToEndSequence);
	}

	/// <summary>
	/// This only stops the interaction if it is still the controller's active one, since the
	/// controller may have moved on during the delay.
	/// </summary>
	private void endAfterSequence() {
		if (InteractionController.Instance.activeInteraction == this) {
			InteractionController.Instance.stopActiveInteraction();
		}
	}
	
	/// <summary>
	/// Called by stopActiveInteraction before it clears the active slot.
	/// </summary>
	public void endInteraction() {
		// This loosens the position-and-rotation freeze applied at start down to rotation only, so
		// the player can move again but stays upright.
		if (freezePlayersRigidbody) {
			InteractionController.Instance.PlayerRigidbody.constraints = RigidbodyConstraints.FreezeRotation;	
		}	
		if (InteractionController.Instance.moveController.camController.cameraCinematicActive) {
			InteractionController.Instance.moveController.camController.toggleCinematic(false, true);	
		}	
		if (isFirstTime) {
			if(rewardFirstTime!=null) {
				GameplayResources.Instance.addReward(rewardFirstTime);
			}	
		}
		else {
			if(rewardNextTime!=null) {
				GameplayResources.Instance.addReward(rewardNextTime);
			}	
		}
		if (pointsForCompletion > 0) {
			PointController.Instance.addPoints(pointsForCompletion);
		}
		// Saved here only when it was not saved at start, so each run records completion once.
		if (saveToPrefs && !savePrefsOnStart) {
			saveFinishedToPrefs();
		}
		if (objectToDisappear != null) {
			if (reappearAfterTime > 0) {
				objectToDisappear.SetActive(false);
				Invoke("reappear", reappearAfterTime);
			}
			else {
				Destroy(objectToDisappear);
			}
		}
		if (type == InteractionController.InteractionType.start) {
			InteractionController.Instance.gameflow.actualGameStart();
		}	
		if (revertShaderOnEnd && swapShaderController != null) {
			swapShaderController.RevertAll();
		}
		// After unparenting, only yaw is kept, so for example Euler angles (10, 90, 5) become (0,
		// 90, 0).
		InteractionController.Instance.PlayerTransform.parent = null;
		Vector3 a = InteractionController.Instance.PlayerTransform.rotation.eulerAngles;
		a.x = 0;
		a.z = 0;
		InteractionController.Instance.PlayerTransform.rotation = Quaternion.Euler(a);
		InteractionController.Instance.moveController.tryToMove(Vector2.zero);
	}
	
	private void reappear() {
		objectToDisappear.SetActive(true);
	}
	
	/// <summary>
	/// Increments completedCount, then writes the finished flag and the count, using the level
	/// overloads for level-exclusive interactions. The analytics key uses level.makeString(),
	/// separately from the prefs keys, which PrefsKeysInteractions builds from the level's type,
	/// number and part.
	/// </summary>
	private void saveFinishedToPrefs() {
		completedCount += 1;
		string key = prefsID;
		string levelKey = "unknown_level_error";
		LevelParams level = Levels.Instance.getActiveLevel();
		if(level != null) {
			levelKey = level.makeString();
		}	
		if (isLevelExlusive) {
			key += levelKey;
			PrefsKeysInteractions.setInteractionFinished(prefsID, true, level);
			PrefsKeysInteractions.setCompletedCount(prefsID, completedCount, level);
		}
		else {
			PrefsKeysInteractions.setInteractionFinished(prefsID, true);
			PrefsKeysInteractions.setCompletedCount(prefsID, completedCount);
		}	
		AnalyticsController.reportInteractionCompleted(key, levelKey);
	}
	
	/// <summary>
	/// Returns 0 unless partial resources are enabled for the current first-time or next-time case,
	/// and only Money rewards give gold. The integer Random.Range excludes its upper bound, so the
	/// +1 makes gold reachable; for example, minGold 5 and gold 10 yield 5 to 10.
	/// </summary>
	public int getPartialGold() {
		int gold = 0;
		RewardData rewardData;
		if (isFirstTime) {
			if(!givePartialResourcesFirstTime) {
				return 0;
			}
			rewardData = rewardFirstTime;
		}
		else {
			if(!givePartialResourcesNextTime) {
				return 0;
			}
			rewardData = rewardNextTime;
		}
		if (rewardData.type == RewardData.RewardType.Money) {
			if (rewardData.resourcesRandom) {
				gold = UnityEngine.Random.Range(rewardData.minGold, rewardData.gold + 1);
			}
			else {
				gold = rewardData.gold;
			}
		}
		return gold;
	}
	
	
	/// <summary>
	/// Works like getPartialGold but with the gem fields; it still requires a Money reward.
	/// </summary>
	public int getPartialGems() {
		int gems = 0;
		RewardData rewardData;
		if (isFirstTime) {
			if(!givePartialResourcesFirstTime) {
				return 0;
			}
			rewardData = rewardFirstTime;
		}
		else {
			if(!givePartialResourcesNextTime) {
				return 0;
			}
			rewardData = rewardNextTime;
		}
		if (rewardData.type == RewardData.RewardType.Money) {
			if (rewardData.resourcesRandom) {
				gems = UnityEngine.Random.Range(rewardData.minGems, rewardData.gems + 1);
			}
			else {
				gems = rewardData.gems;
			}
		}
		return gems;
	}
	
	/// <summary>
	/// The layer is compared against the one stored by InteractionController.setPlayer.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (ignoreCollision) {
			return;
		}
		if (col.gameObject.layer == InteractionController.Instance.PlayerLayer) {
			activateInteraction();
		}	
	}
	
	/// <summary>
	/// Always asks for the button, but the controller may refuse.
	/// </summary>
	public void activateInteraction() {
		InteractionController.Instance.setActiveInteraction(this, true);
	}
		
	/// <summary>
	/// The controller clears the active interaction only if the type matches.
	/// </summary>
	void OnTriggerExit (Collider col) {
		if (ignoreCollision) {
			return;
		}
		if (col.gameObject.layer == InteractionController.Instance.PlayerLayer) {
			InteractionController.Instance.desactivateInteraction(this);
		}	
	}

	/// <summary>
	/// When swapOnEnable is set, enabling runs the same check as a level change.
	/// </summary>
	private void OnEnable() {	
		if (swapShaderController != null && swapShaderController.swapOnEnable) {
			onLevelSet();
		}
	}

	/// <summary>
	/// Swaps shaders only when this is the first time or swapOnce is off, and only if the player
	/// can do this type.
	/// </summary>
	private void onLevelSet() {
		StaticHelpers.Log ("Interaction.OnlevelSet ------------------------------------------------------------- !!!! ---------- " + gameObject.name);
		if (swapShaderController != null) {
			if (isFirstTime || !swapShaderController.swapOnce) {
				if (InteractionController.Instance.getIfInteractionAvailable(type)) {
					swapShaderController.SwapAll();
				}
			}
		}
	}


	/// <summary>
	/// Returns a fixed replacement for a set of exact, case-sensitive phrases; any other text comes
	/// back unchanged.
	/// </summary>
	string Chinesization(string completetext)
	{
		if (completetext.Equals("belly full!")) {
			completetext="吃饱了！";
		} else if (completetext.Equals("sharply done!")) {
			completetext="迅速完成了！";
		}else if (completetext.Equals("run, fellow!")) {
			completetext="跑,家伙！";
		}else if (completetext.Equals("let's climb up there!")) {
			completetext="我们爬上去吧！";
		}else if (completetext.Equals("cow is free!")) {
			completetext="牛是免费的！";
		}else if (completetext.Equals("oh, what's this?")) {
			completetext="哦,这是什么?";
		}else if (completetext.Equals("chickens on the run!")) {
			completetext="小鸡在跑！";
		}else if (completetext.Equals("pyromaniac!")) {
			completetext="放火狂！";
		}else if (completetext.Equals("what a blast!")) {
			completetext="爆炸了！";
		}else if (completetext.Equals("garbage cleared!")) {
			completetext="垃圾清理！";
		}else if (completetext.Equals("goat is free!")) {
			completetext="山羊是免费的！";
		}
		return completetext ;

	}
}

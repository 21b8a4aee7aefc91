/*
 * A singleton that tracks the single active Interaction, the interaction button and the player
 * references. Trigger events call setActiveInteraction and desactivateInteraction.
 * startActiveInteraction shows the starting text, enters the cinematic state, freezes the player
 * and calls Interaction.startInteraction. stopActiveInteraction shows the completion text,
 * restores the HUD or walk state, calls endInteraction and clears the slot. setPlayer must run
 * first: until then no type is available and the player references are null.
 */
using UnityEngine;

public class InteractionController : MonoBehaviour {

	public enum InteractionType {
		start,
		bath,
		bird,
		cat,
		dog,
		eat,
		human,
		laser,
		mouse,
		door,
		poo,
		scratch,
		sleep,
		turn_on,
		climb
	};
	
	private static InteractionController instance = null;

	private bool interactionButtonVisible;	
	
	[HideInInspector]
	public Interaction activeInteraction;
		
	private InteractionStats interactionStats = null;
	private InteractionAnimationManager interactionAnimationManager = null;	
	private CharacterAnimationSounds characterAnimSounds = null;
	private Transform playerTransform = null;
	private Rigidbody playerRigidbody = null;
	
	public GameGUIController guiController = null;
	public MovementController moveController = null;
	public GameflowController gameflow = null;
	
	private int playerLayer;
	
	private bool interactionActive = false;
	
	/// <summary>
	/// Finds the GameObject named "InteractionController" and adds the component if it is missing,
	/// or creates that object; the result is cached.
	/// </summary>
	public static InteractionController Instance {
		get {
			if (!instance) {
				GameObject obj = GameObject.Find("InteractionController");
				if (obj) {
					InteractionController cont = obj.GetComponent<InteractionController>();
					if (cont != null) {
						instance = cont;
					}
					else {
						instance = obj.AddComponent<InteractionController>();
					}					
				}
				else {
					obj = new GameObject("InteractionController");
					instance = obj.AddComponent<InteractionController>();
				}
			} 
			return instance; 
		}
	}

	/// <summary>
	/// Caches the player's components; the stored layer is what interaction triggers match against.
	/// </summary>
	public void setPlayer(GameObject playerObject) {
		interactionStats = playerObject.GetComponent<InteractionStats>();
		interactionAnimationManager = playerObject.GetComponent<InteractionAnimationManager>();
		playerRigidbody = playerObject.rigidbody;
		playerTransform = playerObject.transform;
		playerLayer = playerObject.layer;
		characterAnimSounds = playerObject.GetComponent<CharacterAnimationSounds>();
	}
	
	/// <summary>
	/// Only one interaction can be active at a time. The request is ignored while another is
	/// active, while doors are active or parentSwitched is set, and when the type is unavailable.
	/// </summary>
	public void setActiveInteraction(Interaction newInteraction, bool showButton) {
		if (activeInteraction != null) {
			return;
		}
		if (gameflow.doorController.activeDoors != null || GameState.Instance.parentSwitched) {
			return;
		}
		if (getIfInteractionAvailable(newInteraction.type)) {
			activeInteraction = newInteraction;
			if (newInteraction.startAutomatically) {
				startActiveInteraction();
			}
			else {
				if(showButton) {
					guiController.setInteraction(newInteraction.type);
					guiController.showInteraction(true);
					interactionButtonVisible = true;
				}
			}			
		}
	}
	
	
	/// <summary>
	/// Returns false until setPlayer has supplied stats.
	/// </summary>
	public bool getIfInteractionAvailable(InteractionController.InteractionType type) {
		if (interactionStats == null) {
			return false;
		}
		else {
			return interactionStats.interactionsAvailable.Contains(type);
		}
	}
	
	/// <summary>
	/// Matching is by type, not by instance.
	/// </summary>
	public void desactivateInteraction(Interaction newInteraction) {
		if (activeInteraction != null && newInteraction.type == activeInteraction.type) {
			activeInteraction = null;
			guiController.showInteraction(false);			
			interactionButtonVisible = false;
		}
		
	}
	
	/// <summary>
	/// The GUI and state are set first, because startInteraction may call stopActiveInteraction in
	/// the same call when it has no sequence.
	/// </summary>
	public void startActiveInteraction() {
		if (activeInteraction == null) {
			return;
		}
		if (activeInteraction.startingText != null && activeInteraction.startingText != string.Empty) {
			if (activeInteraction.tipInsteadOfStartingText) {
				guiController.showTip(false, true,activeInteraction.startingText, 2.0f);				
			}
			else {
				Debug.Log("devlog--InteractionController--startActiveInteraction=="+activeInteraction.startingText);
				guiController.showCompletedComboLabel(activeInteraction.startingText, activeInteraction.startingTextColor);				
			}
		}
		if (activeInteraction.changesStateToCinematic) {
			GameState.Instance.cinematicAcive = true;
			if (activeInteraction.type != InteractionType.start) {
				guiController.showHud(false, GameState.Instance.timeChallenge, false);
			}
		}		
		if (activeInteraction.freezePlayersRigidbody) {
			// Freezes position and every rotation axis; endInteraction loosens this to
			// FreezeRotation.
			playerRigidbody.constraints = RigidbodyConstraints.FreezePosition 
				|	RigidbodyConstraints.FreezeRotationX 
				| RigidbodyConstraints.FreezeRotationY 
				| RigidbodyConstraints.FreezeRotationZ;
		}		
		interactionButtonVisible = false;
		guiController.showInteraction(false);		
		interactionActive = true;
		activeInteraction.startInteraction();		
	}
	
	/// <summary>
	/// The completion label combines the text and the points; "done" with 50 points shows "done\n +
	/// 50". In tip mode the text becomes a tip and the points get their own " + 50" label. Points
	/// show only when completedText is not empty.
	/// </summary>
	public void stopActiveInteraction() {
		if (activeInteraction.completedText != null && activeInteraction.completedText != string.Empty) {
			if (activeInteraction.tipInsteadOfCompletedText) {
				guiController.showTip(false, true, activeInteraction.completedText, 2.0f);	
				if (activeInteraction.pointsForCompletion > 0) {
					guiController.showCompletedComboLabel(" + " + activeInteraction.pointsForCompletion, activeInteraction.completedTextColor);
				}
			}else if (activeInteraction.pointsForCompletion > 0) {
					Debug.Log("devlog--InteractionController2--stopActiveInteraction=="+activeInteraction.completedText);
				guiController.showCompletedComboLabel(activeInteraction.completedText + "\n + " + activeInteraction.pointsForCompletion, activeInteraction.completedTextColor);
			}
			else {
				Debug.Log("devlog--InteractionController3--stopActiveInteraction=="+activeInteraction.completedText);
				guiController.showCompletedComboLabel(activeInteraction.completedText, activeInteraction.completedTextColor);
			}
		}
		if (activeInteraction.changesStateToCinematic) {
			GameState.Instance.cinematicAcive = false;
			if (activeInteraction.type == InteractionType.start) {
				MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
			}
			else {
				guiController.showHud(true, GameState.Instance.timeChallenge, false);
			}		
		}
		// endInteraction runs while this is still the active interaction; the slot is cleared
		// afterwards.
		activeInteraction.endInteraction();		
		activeInteraction = null;
		interactionActive = false;
	}
	
	/// <summary>
	/// Does nothing for an empty name or a null receiver. DontRequireReceiver avoids an error when
	/// no method matches.
	/// </summary>
	public static void SendCustomMessage(
        GameObject receiver_, 
        string    fn,
        GameObject sender)
	{
		if (string.IsNullOrEmpty(fn)) {
			return;
		}
        if (receiver_ != null)
		{
			receiver_.SendMessage(fn, sender, SendMessageOptions.DontRequireReceiver);
            return;
        }
    }
	
	public bool InteractionButtonVisible {
		get {return interactionButtonVisible;}
		set {interactionButtonVisible = value;}
	}
	
	public Transform PlayerTransform {
		get {return playerTransform;}
		set {playerTransform = value;}
	}
	
	public Rigidbody PlayerRigidbody {
		get {return playerRigidbody;}
		set {playerRigidbody = value;}
	}
	
	public int PlayerLayer {
		get {return playerLayer;}
		set {playerLayer = value;}
	}

	public InteractionStats InteractionStats {
		get {return interactionStats;}
		set {interactionStats = value;}
	}

	public InteractionAnimationManager InteractionAnimationManager {
		get {return interactionAnimationManager;}
		set {interactionAnimationManager = value;}
	}

	public bool InteractionActive {
		get {return interactionActive;}
	}
	
	public CharacterAnimationSounds CharacterAnimSounds {
		get {return characterAnimSounds;}
		set {characterAnimSounds = value;}
	}
	
}

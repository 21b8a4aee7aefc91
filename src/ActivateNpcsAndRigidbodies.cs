/*
 * Fans one call out to four inspector-filled lists of other components: NPCs are switched on or
 * off, and state, rigidbody and animation changers are each triggered. proceedChangeAll runs them
 * in a fixed order, NPC activation first. Any list may be null or hold null entries, and those are
 * skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivateNpcsAndRigidbodies : MonoBehaviour {
	public List<ActivateNPC> activateNpcs;
	public List<InvokeStateChange> changeStates;
	public List<ChangeRigidbodyProperties> rigidbodyChangers;
	public List<ChangeNPCAnimation> animationChanges;

	public bool activateOrDesactivate = true;

	/// <summary>
	/// The direction comes from activateOrDesactivate, so the same component can act as either an
	/// enable or a disable switch.
	/// </summary>
	public void proceedChangeAll()
	{
		activateAllNPCs(activateOrDesactivate);
		changeAllStates();
		changeAllRigidbodies();
		changeAllAnimations();
	}

	/// <summary>
	/// True calls ActivateAI on each entry and false calls DesactivateAI, so callers can override
	/// the field.
	/// </summary>
	public void activateAllNPCs(bool shouldActivate)
	{
		if (activateNpcs!=null && activateNpcs.Count>0) {
			int count = activateNpcs.Count;
			for (int i = 0; i<count; i++) {
				if(activateNpcs[i]==null)continue;

				if(shouldActivate)activateNpcs[i].ActivateAI();
				else activateNpcs[i].DesactivateAI();
			}
		}
	}

	public void changeAllStates()
	{
		if (changeStates!=null && changeStates.Count>0) {
			int count = changeStates.Count;
			for (int i = 0; i<count; i++) {
				if(changeStates[i]!=null)changeStates[i].changeState();
			}
		}
	}

	public void changeAllRigidbodies()
	{
		if (rigidbodyChangers!=null && rigidbodyChangers.Count>0) {
			int count = rigidbodyChangers.Count;
			for (int i = 0; i<count; i++) {
				if(rigidbodyChangers[i]!=null)rigidbodyChangers[i].changeRigidbodyProperties();
			}
		}
	}

	public void changeAllAnimations()
	{
		if (animationChanges!=null && animationChanges.Count>0) {
			int count = animationChanges.Count;
			for (int i = 0; i<count; i++) {
				if(animationChanges[i]!=null)animationChanges[i].changeAnimation();
			}
		}
	}
}

/*
 * Describes what the player can interact with: the available interaction types and the handle
 * transforms used for positioning.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractionStats : MonoBehaviour {

	public List<InteractionController.InteractionType> interactionsAvailable;
	public Transform interactionHandle;	
	public Transform interaractionScratchHandle;	
	public Transform interaractionEatHandle;	
	public Transform climbCentralPoint;
	
	/// <summary>
	/// Does a linear search; a null or empty list gives false.
	/// </summary>
	public bool checkIfInteractionAvailable(InteractionController.InteractionType type) {
		if (interactionsAvailable == null || interactionsAvailable.Count == 0) {
			return false;
		}
		
		for (int i = 0, count = interactionsAvailable.Count; i < count; ++i) {
			if (interactionsAvailable[i] == type) {
				return true;
			}
		}
		return false;
	}
	
}

/*
 * Holds interaction positions and event receivers as inspector lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractionHub : MonoBehaviour {

	public List<Transform> interactionPositions;	
	public List<EventReceiverData> eventReceivers;
}

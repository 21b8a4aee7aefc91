using UnityEngine;

/// <summary>
/// Puts an NPC into the given state.
/// </summary>
public class InvokeStateChange : MonoBehaviour {

	public NPC_AI npc;
	public NPC_AI.AiState newState;

	public void changeState () {
		NPC_AI target = npc != null ? npc : GetComponent<NPC_AI> ();
		target.changeState (newState);
	}
}

using UnityEngine;

/// <summary>
/// Switches an NPC's AI on or off, with its body's physics.
/// </summary>
public class ActivateNPC : MonoBehaviour {

	public NPC_AI npc;

	private NPC_AI Npc {
		get { return npc != null ? npc : GetComponent<NPC_AI> (); }
	}

	public void ActivateAI () {
		Npc.enabled = true;
		if (Npc.rigidbody != null) {
			Npc.rigidbody.isKinematic = false;
		}
	}

	public void DesactivateAI () {
		Npc.enabled = false;
		if (Npc.rigidbody != null) {
			Npc.rigidbody.velocity = Vector3.zero;
			Npc.rigidbody.isKinematic = true;
		}
	}
}

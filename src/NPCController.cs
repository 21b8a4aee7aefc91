using UnityEngine;

/// <summary>
/// Hands the player to every NPC of the level, so they can follow, chase or flee from it.
/// </summary>
public class NPCController : MonoBehaviour {

	public void setPlayerObject (Transform player) {
		foreach (NPC_AI npc in FindObjectsOfType<NPC_AI> ()) {
			npc.setPlayerObject (player);
		}
	}
}

using UnityEngine;

/// <summary>
/// Plays the given animation on an NPC, crossfading from the current one.
/// </summary>
public class ChangeNPCAnimation : MonoBehaviour {

	public NPC_AI npc;
	public string animationName;
	public float speed = 1.0f;

	public void changeAnimation () {
		NPC_AI target = npc != null ? npc : GetComponent<NPC_AI> ();
		target.playAnimation (animationName, speed, false, true);
	}
}

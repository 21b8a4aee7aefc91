/*
 * A serializable class with one flag, false by default, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class NPC_AnimationData
{
	public bool modifyAnimationSpeed = false;
}

using UnityEngine;

/// <summary>
/// Sits on a playable character and points at its walking, attack and boost stats and its renderer.
/// </summary>
public class CharacterStats : MonoBehaviour {
	public WalkingStats walkStats;
	public AttackStats attackStats;
	public BoostStats boostStats;
	public Renderer characterRenderer;
}

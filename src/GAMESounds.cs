/*
 * Shared sound names: combo cues, footstep group names for each ground type, pickup sounds, and
 * the cap ID that PlayCappedSFX calls share.
 */
using UnityEngine;

public static class GAMESounds
{
	public static string partialCombo = "ascending_cut";
	public static string completedCombo = "ascending";
	public static string footstepsFloorGroup = "FootstepsFloor";
	public static string footstepsGroundGroup = "FootstepsGround";
	public static string footstepsGrassGroup = "FootstepsGrass";
	public static string CAPPED_ID = "gameSounds";
	
	public static string goldSound = "gold_sound";
	public static string gemSound = "collectible_2";
}

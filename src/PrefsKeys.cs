/*
 * Builds the save keys for per-level values, owned and selected stuff, spawn counters, and the
 * time-challenge and upgrade flags, then reads and writes each one as an int through
 * SimpleCrypt.GetInt and SetInt. A level key joins the level's type, number and part number, so
 * each level part keeps its own values. A spawn key adds the same level key only when a level is
 * passed; otherwise the counter is shared by all levels. Flags are stored as 1 or 0 and read as
 * true only for 1.
 */
using UnityEngine;

/// <summary>
/// Saved per-level values, owned stuff and selections, spawn counts and the time-challenge flags.
/// Level keys are built by getLevelMainKey, so each level keeps its own values.
/// </summary>
public static class PrefsKeys {

	/// <summary>
	/// Keys hold the member's name, not its number, because an enum is turned into its name when
	/// joined to a string. Renaming a member changes the key, and values saved under the old name
	/// then read as defaults.
	/// </summary>
	public enum LevelType { Map, House, Garden }

	/// <summary>
	/// Each member's name is added to the level key as its last part, so renaming one loses the
	/// values saved under it.
	/// </summary>
	public enum LevelKey { Unlocked, Played, Stars, Record, TimesPlayed, TotalTimeChallengeStarted, TotalTimeChallengeFinished, TimePlayed }

	/// <summary>Cat and Character name the same selection: the played cat is the chosen character.</summary>
	public enum StuffType { Character, Hat, Collar, Glasses, Shoes, Cat = Character }

	/// <summary>
	/// These are the prefixes and names of the saved keys. Changing one makes the values already
	/// saved under it unreachable, and getters then return their defaults.
	/// </summary>
	const string levelBase = "level_";
	const string stuffBase = "stuff_";
	const string selectedBase = "selected_";
	const string spawnCount = "spawnCount_";
	const string spawnEventCount = "spawnEventCount_";
	const string TIME_CHALLENGE_ACTIVE = "timeChallengeActive";
	const string TIME_CHALLENGES_STARTED = "timeChallengesStarted";
	const string TIME_CHALLENGES_FINISHED = "timeChallengesFinished";
	const string TIME_TO_UPGRADE_SHOWN = "timeToUpgradeShown";
	const string FORCE_CHARACTER_UPGRADE = "forceCharacterUpgrade";
	const string CHARACTER_FORCE_TO_BUY = "characterForceToBuyIndex";

	// ---- levels ----

	/// <summary>For example "level_House_1_0".</summary>
	public static string getLevelMainKey (LevelType type, int number, int partNumber) {
		// The underscores keep the parts apart: number 1 with part 10 gives "..._1_10", and number
		// 11 with part 0 gives "..._11_0".
		return levelBase + type + "_" + number + "_" + partNumber;
	}
	/// <summary>
	/// For example, Stars of House 1 part 0 is saved under "level_House_1_0_Stars".
	/// </summary>
	static string levelKey (LevelParams level, LevelKey key) { return getLevelMainKey (level.type, level.number, level.partNumber) + "_" + key; }
	public static int getLevelKeyInt (LevelParams level, LevelKey key, int defaultValue) { return SimpleCrypt.GetInt (levelKey (level, key), defaultValue); }
	public static void setLevelKeyInt (LevelParams level, LevelKey key, int value) { SimpleCrypt.SetInt (levelKey (level, key), value); }

	// ---- stuff ----

	public static int getSelectedStuff (StuffType type, int defaultValue = 0) { return SimpleCrypt.GetInt (selectedBase + type, defaultValue); }
	/// <summary>
	/// The key is "selected_" plus the type's name. Cat and Character have the same enum value.
	/// </summary>
	public static void setSelectedStuff (StuffType type, int number) { SimpleCrypt.SetInt (selectedBase + type, number); }

	public static StuffParams getStuffParams (StuffType type, int number) {
		// Only a saved 1 counts as owned. A missing key reads 0, so anything never saved is
		// locked.
		return new StuffParams (type, number, SimpleCrypt.GetInt (stuffBase + type + "_" + number, 0) == 1);
	}
	public static void saveStuff (StuffParams stuff) {
		// Writes 1 or 0, which matches the check in getStuffParams.
		SimpleCrypt.SetInt (stuffBase + stuff.type + "_" + stuff.number, stuff.unlocked ? 1 : 0);
	}

	// ---- spawns ----

	static string spawnKey (string prefix, string id, LevelParams level) {
		// There is no separator between id and the level part. For example, prefix "spawnCount_",
		// id "gem" and Map 2 part 0 give "spawnCount_gemlevel_Map_2_0".
		return prefix + id + (level == null ? "" : getLevelMainKey (level.type, level.number, level.partNumber));
	}
	public static int getSpawnCount (string id, int defaultValue, LevelParams level = null) { return SimpleCrypt.GetInt (spawnKey (spawnCount, id, level), defaultValue); }
	/// <summary>
	/// Reads the current count with default 0 and writes back the sum, so the first increase on an
	/// empty key stores value itself. A negative value lowers the count.
	/// </summary>
	public static void increaseSpawnCount (string id, int value, LevelParams level = null) { SimpleCrypt.SetInt (spawnKey (spawnCount, id, level), getSpawnCount (id, 0, level) + value); }
	public static int getSpawnEventCount (string id, int defaultValue, LevelParams level = null) { return SimpleCrypt.GetInt (spawnKey (spawnEventCount, id, level), defaultValue); }
	public static void setSpawnEventCount (string id, int value, LevelParams level = null) { SimpleCrypt.SetInt (spawnKey (spawnEventCount, id, level), value); }

	// ---- time challenges and upgrades ----

	public static bool getTimeChallengeActiv () { return SimpleCrypt.GetInt (TIME_CHALLENGE_ACTIVE, 0) == 1; }
	/// <summary>
	/// Stores 1 or 0, and the getter above is true only for 1.
	/// </summary>
	public static void setTimeChallengeActive (bool value) { SimpleCrypt.SetInt (TIME_CHALLENGE_ACTIVE, value ? 1 : 0); }
	public static int getTimeChallengesStarted (int defaultValue = 0) { return SimpleCrypt.GetInt (TIME_CHALLENGES_STARTED, defaultValue); }
	public static void setTimeChallengesStarted (int value) { SimpleCrypt.SetInt (TIME_CHALLENGES_STARTED, value); }
	public static int getTimeChallengesFinished (int defaultValue = 0) { return SimpleCrypt.GetInt (TIME_CHALLENGES_FINISHED, defaultValue); }
	public static void setTimeChallengesFinished (int value) { SimpleCrypt.SetInt (TIME_CHALLENGES_FINISHED, value); }

	/// <summary>
	/// A missing key reads 0, so this is false until it is set.
	/// </summary>
	public static bool getTimeToUpgradeShown () { return SimpleCrypt.GetInt (TIME_TO_UPGRADE_SHOWN, 0) == 1; }
	public static void setTimeToUpgradeShown (bool value) { SimpleCrypt.SetInt (TIME_TO_UPGRADE_SHOWN, value ? 1 : 0); }
	public static void setForceingCharacterUpgrade (bool value) { SimpleCrypt.SetInt (FORCE_CHARACTER_UPGRADE, value ? 1 : 0); }
	public static bool getForceingCharacterUpgrade () { return SimpleCrypt.GetInt (FORCE_CHARACTER_UPGRADE, 0) == 1; }
	public static void setCharacterForceToBuyIndex (int index) { SimpleCrypt.SetInt (CHARACTER_FORCE_TO_BUY, index); }
	/// <summary>
	/// Defaults to 1, not 0, when nothing has been saved.
	/// </summary>
	public static int getCharacterForceToBuyIndex () { return SimpleCrypt.GetInt (CHARACTER_FORCE_TO_BUY, 1); }
}

/*
 * Reads and writes interaction completion flags and counts through SimpleCrypt. Flags use the key
 * "interaction_"+ID, so "bath" becomes "interaction_bath", and counts use
 * "interaction_completedCnt_"+ID. Each level overload first appends PrefsKeys.getLevelMainKey for
 * the level's type, number and part to the ID, then calls the plain overload.
 */
using UnityEngine;

public static class PrefsKeysInteractions {
	
	public static string interactionBase = "interaction_";
	public static string completedCnt = "completedCnt_";
	
	public static bool getInteractionFinished(string interactionID) {
		string interactionKey = interactionBase+interactionID;
		
		// Only a stored value of exactly 1 counts as finished.
		if (SimpleCrypt.GetInt(interactionKey, 0) == 1) {
			return true;
		}
		return false;
	}
	
	public static bool getInteractionFinished(string interactionID, LevelParams level) {
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getInteractionFinished(interactionID);
	}
	
	public static void setInteractionFinished(string interactionID, bool value) {
		string interactionKey = interactionBase+interactionID;
		if (value) {
			SimpleCrypt.SetInt(interactionKey,1);
		}
		else {		
			SimpleCrypt.SetInt(interactionKey,0);
		}
	}
	
	public static void setInteractionFinished(string interactionID, bool value, LevelParams level) {
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		setInteractionFinished(interactionID, value);
	}
	
	/// <summary>
	/// Without a default, a missing key returns whatever SimpleCrypt.GetInt gives by default.
	/// </summary>
	public static int getCompletedCount(string interactionID) {
		string interactionKey = interactionBase + completedCnt + interactionID;
		return SimpleCrypt.GetInt(interactionKey);
	}

	public static int getCompletedCount(string interactionID, int defaultValue) {
		string interactionKey = interactionBase+completedCnt+interactionID;		
		return SimpleCrypt.GetInt(interactionKey, defaultValue);
	}
	
	public static int getCompletedCount(string interactionID, LevelParams level) {		
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getCompletedCount(interactionID);
	}
	
	public static int getCompletedCount(string interactionID, LevelParams level, int defaultValue) {		
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getCompletedCount(interactionID, defaultValue);
	}
	
	public static void setCompletedCount(string interactionID, int value) {
		string interactionKey = interactionBase + completedCnt + interactionID;		
		SimpleCrypt.SetInt(interactionKey, value);
	}

	
	public static void setCompletedCount(string interactionID, int value, LevelParams level) {
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		setCompletedCount(interactionID, value);
	}

	
	/// <summary>
	/// Adds value to the stored count, treated as 0 when absent; a stored 3 plus 2 saves 5.
	/// </summary>
	public static void increaseCompletedCount(string interactionID, int value) {
		value += SimpleCrypt.GetInt(interactionBase + completedCnt + interactionID, 0);
		
		SimpleCrypt.SetInt(interactionBase + completedCnt + interactionID, value);
	}
	
	public static void increaseCompletedCount(string interactionID, int value, LevelParams level) {
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		increaseCompletedCount(interactionID, value);
	}
	
}

using UnityEngine;

/// <summary>
/// Which analytics reports are switched on, one flag for Google Analytics and one for Unity
/// Analytics (the unity argument), and the counts of events already reported.
/// </summary>
public static class PrefsKeysAnalytics {

	const string baseKey = "analytics_";
	const string unityPrefix = "unity_";
	const string eventsReported = "eventsReported_";

	static bool getEnabled (string name, bool unity) { return SimpleCrypt.GetInt (baseKey + (unity ? unityPrefix : "") + name, 0) == 1; }
	static void setEnabled (string name, bool enabled, bool unity) { SimpleCrypt.SetInt (baseKey + (unity ? unityPrefix : "") + name, enabled ? 1 : 0); }

	public static bool GetSocialReportingEnabled (bool unity = false) { return getEnabled ("social", unity); }
	public static void SetSocialReportingEnabled (bool enabled, bool unity = false) { setEnabled ("social", enabled, unity); }
	public static bool GetGameflowReportingEnabled (bool unity = false) { return getEnabled ("gameflow", unity); }
	public static void SetGameflowReportingEnabled (bool enabled, bool unity = false) { setEnabled ("gameflow", enabled, unity); }
	public static bool GetSceneReportingEnabled (bool unity = false) { return getEnabled ("scene", unity); }
	public static void SetSceneReportingEnabled (bool enabled, bool unity = false) { setEnabled ("scene", enabled, unity); }
	public static bool GetStarsReportingEnabled (bool unity = false) { return getEnabled ("stars", unity); }
	public static void SetStarsReportingEnabled (bool enabled, bool unity = false) { setEnabled ("stars", enabled, unity); }
	public static bool GetLeaderboardsReportingEnabled (bool unity = false) { return getEnabled ("leaderboards", unity); }
	public static void SetLeaderboardsReportingEnabled (bool enabled, bool unity = false) { setEnabled ("leaderboards", enabled, unity); }
	public static bool GetFirstInapsReportingEnabled (bool unity = false) { return getEnabled ("firstInaps", unity); }
	public static void SetFirstInapsReportingEnabled (bool enabled, bool unity = false) { setEnabled ("firstInaps", enabled, unity); }
	public static bool GetBehaviourReportingEnabled (bool unity = false) { return getEnabled ("behaviour", unity); }
	public static void SetBehaviourReportingEnabled (bool enabled, bool unity = false) { setEnabled ("behaviour", enabled, unity); }

	/// <summary>Adds to an event's reported count and returns the new count, so a result equal to
	/// the value added means the event is reported for the first time.</summary>
	public static int addEventsReported (string eventKey, int value) {
		int count = SimpleCrypt.GetInt (baseKey + eventsReported + eventKey, 0) + value;
		SimpleCrypt.SetInt (baseKey + eventsReported + eventKey, count);
		return count;
	}
}

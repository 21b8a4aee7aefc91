// Stand-in for Unity Ads (UnityEngine.Advertisements): once initialized an ad is ready, and
// showing it logs and finishes. With the setting GAME_UNITY_ADS=nofill no video is ever ready, as
// when the ad network has none to give.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		public enum DebugLevel { NONE = 0, ERROR = 1, WARNING = 2, INFO = 4, DEBUG = 8 }
		public static DebugLevel debugLevel { get; set; }
		public static bool allowPrecache { get; set; }
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string appId, bool testMode = false) { isInitialized = true; }
		public static bool isReady (string zoneId = null) { return isInitialized && Environment.GetEnvironmentVariable ("GAME_UNITY_ADS") != "nofill"; }
		public static void Show (string zoneId = null, ShowOptions options = null)
		{
			Debug.Log ("Unity Ads: video shown");
			if (options != null && options.resultCallback != null) options.resultCallback (isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

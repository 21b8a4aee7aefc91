/*
 * Reads and writes per-ad counters through SimpleCrypt, using keys built from a shared prefix, the
 * ad ID, the ad type and a counter name. The add methods read the current value and write it back
 * plus one. A separate per-game value holds the highest priority clicked, and one setter can only
 * lower it.
 */
using UnityEngine;

public class PrefsKeysInHouseAds : MonoBehaviour {

	static string baseKey = "inHouse_";
	static string banner = "banner";
	static string interstitial = "interstitial";
	static string clicked = "clickedCnt";
	static string displayed = "displayedCnt";
	static string lastShownIndex = "lastIndex";
	static string highestPriorityClicked = "highestClickedPriority";

	/// <summary>
	/// For example, ID "A1" as a banner gives the key "inHouse_A1bannerclickedCnt".
	/// </summary>
	public static void setAdClickedCnt(string ID, int value, bool isInterstitial){
		SimpleCrypt.SetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + clicked, value);
	}
	/// <summary>
	/// An unseen key reads as 0, so the first call stores 1.
	/// </summary>
	public static void addAdClickedCnt(string ID, bool isInterstitial){
		setAdClickedCnt (ID, getAdClickedCnt (ID, isInterstitial) + 1, isInterstitial);
	}
	public static int getAdClickedCnt(string ID, bool isInterstitial){
		return SimpleCrypt.GetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + clicked, 0);
	}

	public static void setAdDisplayedCnt(string ID, int value, bool isInterstitial){
		SimpleCrypt.SetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + displayed, value);
	}
	public static void addAdDisplayedCnt(string ID, bool isInterstitial){
		setAdDisplayedCnt (ID, getAdDisplayedCnt (ID, isInterstitial) + 1, isInterstitial);
	}
	public static int getAdDisplayedCnt(string ID, bool isInterstitial){
		return SimpleCrypt.GetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + displayed, 0);
	}
	public static void setLastShownIndex(string ID, int value, bool isInterstitial){
		SimpleCrypt.SetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + lastShownIndex, value);
	}
	public static int getLastShownIndex(string ID, bool isInterstitial){
		// Returns -1 when nothing has been stored for this ID and type.
		return SimpleCrypt.GetInt (baseKey + ID + (!isInterstitial ? banner : interstitial) + lastShownIndex, -1);
	}
	/// <summary>
	/// The game name comes after the counter name here, unlike the per-ad keys. The value is 999999
	/// when unset.
	/// </summary>
	public static int getHighestPriorityClicked(string gameName){
		return SimpleCrypt.GetInt (baseKey + highestPriorityClicked + gameName, 999999);
	}
	public static void setHighestPriorityClicked(string gameName, int value){
		SimpleCrypt.SetInt (baseKey + highestPriorityClicked + gameName, value);
	}
	/// <summary>
	/// Keeps the smaller of the stored and new values. For example, unset (999999) and 3 stores 3,
	/// and a later 5 leaves 3.
	/// </summary>
	public static void setHighestPriorityClickedIfPossible(string gameName, int value){
		SimpleCrypt.SetInt (baseKey + highestPriorityClicked + gameName, Mathf.Min(value, getHighestPriorityClicked (gameName)));
	}

}

/*
 * Holds the game-wide saved values under fixed key strings, with a getter and a setter or adder
 * for each. Most values go through SimpleCrypt. Gems are the exception and use plain PlayerPrefs
 * under "GEMS", while the running total of gems collected still goes through SimpleCrypt. Each
 * adder reads the current value with default 0 and writes back the sum, so it also works on a key
 * that was never saved. Flags go through getBool and setBool as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Game-wide saved values: version, currencies, settings, purchases and play counters. Values go
/// through SimpleCrypt, except gems, which other readers take as PlayerPrefs.GetInt("GEMS").
/// </summary>
public static class PrefsKeysMain {

	/// <summary>The version of this build; each start saves it, and keeps the one before as the last version.</summary>
	public const int VERSION = 1120;

	/// <summary>
	/// These are the saved key names. Changing one leaves the values saved under the old name
	/// unread, and getters fall back to their defaults.
	/// </summary>
	const string CURRENT_VERSION = "currentVersion";
	const string LAST_VERSION = "lastVersion";
	const string FIRST_VERSION = "firstVersion";
	const string FIRST_LAUNCH = "firstLaunch";
	const string GOLD = "GOLD";
	const string GEMS = "GEMS";
	const string TOTAL_GEMS_COLLECTED = "totalGemsCollected";
	const string TOTAL_TIME_PLAYED = "totalTimePlayed";
	const string LEVELS_LOADED = "levelsLoaded";
	const string MUSIC_VOLUME = "musicVolume";
	const string SOUND_VOLUME = "soundVolume";
	const string QUALITY = "quality";
	const string REPLAYS_ON = "replaysOn";
	const string ADS_ENABLED = "adsEnabled";
	const string INAPPS_BOUGHT = "inappsBought";
	const string INAPPS_VALUE = "inappsValue";
	const string LAST_INAPP_VALUE = "lastInappValue";
	const string LAST_INAPP_GAMEPLAY_TIME = "lastInappGameplayTime";
	const string PURCHASE_SINCE_LAST_INAPP = "purchaseMadeSinceLastInapp";
	const string SUCCESS_FB_SHARES = "successFBShares";
	const string REWARDED_FB_SHARES = "rewardedFBShares";
	const string RATER_ASKED_COUNT = "raterAskedCount";
	const string RATER_ASKED_AT_SCENE = "raterAskedAtSceneCount";
	const string RATER_YES_CLICKED = "raterYesClicked";

	/// <summary>
	/// The default is passed in as 1 or 0, so a missing key returns it unchanged. Any stored value
	/// other than 1 reads as false.
	/// </summary>
	static bool getBool (string key, bool defaultValue) { return SimpleCrypt.GetInt (key, defaultValue ? 1 : 0) == 1; }
	static void setBool (string key, bool value) { SimpleCrypt.SetInt (key, value ? 1 : 0); }

	// ---- versions ----

	/// <summary>Saves this build's version, keeping the one saved before as the last version.</summary>
	public static void updateVersion () {
		// The order matters: the old current version must be read before it is overwritten. For
		// example, a saved 1110 gives last version 1110 and current 1120. On a first launch
		// nothing is saved, so the last version is 0. A second start of the same build sets the
		// last version to 1120.
		SimpleCrypt.SetInt (LAST_VERSION, getCurrentVersion (0));
		SimpleCrypt.SetInt (CURRENT_VERSION, VERSION);
	}
	public static int getCurrentVersion (int defaultValue = 0) { return SimpleCrypt.GetInt (CURRENT_VERSION, defaultValue); }
	public static int getLastVersion () { return SimpleCrypt.GetInt (LAST_VERSION, 0); }
	/// <summary>
	/// updateVersion never writes this. It stays 0 until setFirstVersion is called.
	/// </summary>
	public static int getFirstVersion () { return SimpleCrypt.GetInt (FIRST_VERSION, 0); }
	public static void setFirstVersion (int version) { SimpleCrypt.SetInt (FIRST_VERSION, version); }

	/// <summary>True until the first level's play sets it off.</summary>
	public static bool getFirstLaunch () { return getBool (FIRST_LAUNCH, true); }
	/// <summary>
	/// Stored as 1 or 0. The getter defaults to true when no value has been saved yet.
	/// </summary>
	public static void setFirstLaunch (bool value) { setBool (FIRST_LAUNCH, value); }

	// ---- currencies ----

	public static int getGold (int defaultValue = 0) { return SimpleCrypt.GetInt (GOLD, defaultValue); }
	public static void setGold (int value) { SimpleCrypt.SetInt (GOLD, value); }
	/// <summary>
	/// With no gold saved, addGold(50) stores 50. A negative value subtracts, and no lower bound is
	/// applied here.
	/// </summary>
	public static void addGold (int value) { setGold (getGold () + value); }

	/// <summary>
	/// Uses PlayerPrefs directly, so this value does not pass through SimpleCrypt like the rest.
	/// </summary>
	public static int getGems (int defaultValue = 0) { return PlayerPrefs.GetInt (GEMS, defaultValue); }
	public static void setGems (int value) { PlayerPrefs.SetInt (GEMS, value); }
	/// <summary>A positive amount also counts into the gems collected in all.</summary>
	public static void addGems (int value) {
		setGems (getGems () + value);
		// Only gains raise the total. With 10 gems and a total of 30, addGems(5) gives 15 gems and
		// a total of 35. A later addGems(-5) brings gems back to 10 and leaves the total at 35.
		if (value > 0) SimpleCrypt.SetInt (TOTAL_GEMS_COLLECTED, getTotalGemsCollected () + value);
	}
	public static int getTotalGemsCollected () { return SimpleCrypt.GetInt (TOTAL_GEMS_COLLECTED, 0); }

	// ---- play counters ----

	public static float getTotalTimePlayed (float defaultValue = 0f) { return SimpleCrypt.GetFloat (TOTAL_TIME_PLAYED, defaultValue); }
	/// <summary>
	/// Float values use SimpleCrypt.GetFloat and SetFloat instead of the int calls.
	/// </summary>
	public static void setTotalTimePlayed (float value) { SimpleCrypt.SetFloat (TOTAL_TIME_PLAYED, value); }
	public static int getLevelsLoaded (int defaultValue = 0) { return SimpleCrypt.GetInt (LEVELS_LOADED, defaultValue); }
	/// <summary>
	/// Counts up from 0 on the first call.
	/// </summary>
	public static void addLevelsLoaded (int value) { SimpleCrypt.SetInt (LEVELS_LOADED, getLevelsLoaded () + value); }

	// ---- settings ----

	public static float getMusicVolume (float defaultValue = 1f) { return SimpleCrypt.GetFloat (MUSIC_VOLUME, defaultValue); }
	/// <summary>
	/// Both volumes default to 1 when unsaved. PrefsInitializer.initializeAll writes the value it
	/// reads back, so a first launch stores 1 for each.
	/// </summary>
	public static void setMusicVolume (float value) { SimpleCrypt.SetFloat (MUSIC_VOLUME, value); }
	public static float getSoundVolume (float defaultValue = 1f) { return SimpleCrypt.GetFloat (SOUND_VOLUME, defaultValue); }
	public static void setSoundVolume (float value) { SimpleCrypt.SetFloat (SOUND_VOLUME, value); }
	public static int getQuality (int defaultValue = 0) { return SimpleCrypt.GetInt (QUALITY, defaultValue); }
	public static void setQuality (int value) { SimpleCrypt.SetInt (QUALITY, value); }
	/// <summary>
	/// Replays and ads both default to on until a value is saved.
	/// </summary>
	public static bool getReplaysOn (bool defaultValue = true) { return getBool (REPLAYS_ON, defaultValue); }
	public static void setReplaysOn (bool value) { setBool (REPLAYS_ON, value); }
	public static bool getAdsEnabled () { return getBool (ADS_ENABLED, true); }
	public static void setAdsEnabled (bool value) { setBool (ADS_ENABLED, value); }

	// ---- purchases ----

	public static int getInapsBought (int defaultValue = 0) { return SimpleCrypt.GetInt (INAPPS_BOUGHT, defaultValue); }
	/// <summary>
	/// Counts purchases, while addInapsValue below adds up their value. Each reads with default 0
	/// before adding.
	/// </summary>
	public static void addInapsBought (int value) { SimpleCrypt.SetInt (INAPPS_BOUGHT, getInapsBought () + value); }
	public static float getInapsValue (float defaultValue = 0f) { return SimpleCrypt.GetFloat (INAPPS_VALUE, defaultValue); }
	public static void addInapsValue (float value) { SimpleCrypt.SetFloat (INAPPS_VALUE, getInapsValue () + value); }
	public static float getLastInappValue (float defaultValue = 0f) { return SimpleCrypt.GetFloat (LAST_INAPP_VALUE, defaultValue); }
	public static void setLastInappValue (float value) { SimpleCrypt.SetFloat (LAST_INAPP_VALUE, value); }
	/// <summary>
	/// Stores a float through SimpleCrypt, like the last purchase value above.
	/// </summary>
	public static void setLastInappGameplayTime (float value) { SimpleCrypt.SetFloat (LAST_INAPP_GAMEPLAY_TIME, value); }
	public static float getLastInappGameplayTime (float defaultValue = 0f) { return SimpleCrypt.GetFloat (LAST_INAPP_GAMEPLAY_TIME, defaultValue); }
	/// <summary>
	/// Has no default of its own, so each caller must pass one.
	/// </summary>
	public static bool getPurchaseMadeSinceLastInapp (bool defaultValue) { return getBool (PURCHASE_SINCE_LAST_INAPP, defaultValue); }
	public static void setPurchaseMadeSinceLastInapp (bool value) { setBool (PURCHASE_SINCE_LAST_INAPP, value); }

	// ---- social and rater ----

	public static void addSuccessFBShares (int value) { SimpleCrypt.SetInt (SUCCESS_FB_SHARES, SimpleCrypt.GetInt (SUCCESS_FB_SHARES, 0) + value); }
	public static int getRewardedFBShares (int defaultValue) { return SimpleCrypt.GetInt (REWARDED_FB_SHARES, defaultValue); }
	public static void addRewardedFBShares (int value) { SimpleCrypt.SetInt (REWARDED_FB_SHARES, getRewardedFBShares (0) + value); }
	/// <summary>
	/// Callers pass the default. The increase reads with 0, so the first increase on an empty key
	/// stores value.
	/// </summary>
	public static int getRaterAskedCount (int defaultValue) { return SimpleCrypt.GetInt (RATER_ASKED_COUNT, defaultValue); }
	public static void increaseRaterAskedCount (int value) { SimpleCrypt.SetInt (RATER_ASKED_COUNT, getRaterAskedCount (0) + value); }
	public static void setRaterWasAskedAtSceneCount (int value) { SimpleCrypt.SetInt (RATER_ASKED_AT_SCENE, value); }
	/// <summary>
	/// Stores whatever count the caller passes, with no check against the asked count.
	/// </summary>
	public static int getRaterWasAskedAtSceneCount (int defaultValue) { return SimpleCrypt.GetInt (RATER_ASKED_AT_SCENE, defaultValue); }
	public static void setRaterYesWasClicked (bool value) { setBool (RATER_YES_CLICKED, value); }
	/// <summary>
	/// False until setRaterYesWasClicked(true) has been saved.
	/// </summary>
	public static bool getRaterYesWasClicked () { return getBool (RATER_YES_CLICKED, false); }
}

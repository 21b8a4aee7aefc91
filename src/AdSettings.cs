/*
 * Holds the constants that AdvancedAds reads: per-platform game IDs passed to
 * Advertisement.Initialize, and the seconds that must pass since the last ad before another video
 * or interstitial is shown.
 */
using UnityEngine;

public class AdSettings {

	public const string unity_ads_android = "UNITY_ADS_ANDROID_GAME_ID";
	public const string unity_ads_IOS = "UNITY_ADS_IOS_GAME_ID";

	public const float threshold_start_first_inter_IOS = 150.0f;
	/// <summary>
	/// showAd uses these for the first ad of a session when it is not the first launch; later ads
	/// use the normal values.
	/// </summary>
	public const float threshold_start_next_inter_IOS = 60.0f;
	public const float threshold_normal_inter_IOS = 75.0f;

	public const float threshold_start_first_video_IOS = 150f;
	public const float threshold_start_next_video_IOS = 60.0f;
	public const float threshold_normal_video_IOS = 75f;

	public const float threshold_start_first_inter_android = 150.0f;
	public const float threshold_start_next_inter_android = 45.0f;
	public const float threshold_normal_inter_android = 60.0f;

	public const float threshold_start_first_video_android = 150f;
	public const float threshold_start_next_video_android = 45.0f;
	public const float threshold_normal_video_android = 60f;

	public const bool hard_admob_ads = true;

}

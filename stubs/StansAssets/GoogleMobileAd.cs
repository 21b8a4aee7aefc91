// Stand-in for Stan's assets' AdMob plugin (GoogleMobileAd): an interstitial loads at once, and
// showing one opens and closes it.
using UnityEngine;

public static class GoogleMobileAd
{
	public class Controller : UnionAssets.FLE.EventDispatcher { }

	static Controller single;
	public static Controller controller {
		get {
			if (single == null) {
				GameObject go = new GameObject ("GoogleMobileAd");
				Object.DontDestroyOnLoad (go);
				single = go.AddComponent<Controller> ();
			}
			return single;
		}
	}
	public static bool IsInited { get; private set; }
	static bool loaded;

	public static void Init () { IsInited = true; }
	/// <summary>
	/// The loaded event fires inside this call; the AdMob plugin reports it later, once the ad has
	/// loaded over the network.
	/// </summary>
	public static void LoadInterstitialAd () { loaded = true; controller.dispatchEvent ("on_interstitial_ad_loaded"); }
	public static void StartInterstitialAd () { LoadInterstitialAd (); ShowInterstitialAd (); }
	public static void ShowInterstitialAd ()
	{
		if (!loaded) { controller.dispatchEvent ("on_interstitial_ad_failed_loading"); return; }
		loaded = false;
		Debug.Log ("GoogleMobileAd: interstitial shown");
		controller.dispatchEvent ("on_interstitial_ad_opened");
		controller.dispatchEvent ("on_interstitial_ad_closed");
	}
}

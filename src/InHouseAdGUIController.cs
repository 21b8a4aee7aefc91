/*
 * Shows and hides the interstitial and banner in-house ad panels and forwards clicks to
 * InHouseAdController. The interstitial uses widgets set in the inspector, while banner widgets
 * are reached through InHouseAdBanner.instance.banner, and banner calls do nothing when it is
 * absent. Each show call sets the texture before the show animation runs.
 */
using UnityEngine;

public class InHouseAdGUIController : MonoBehaviour
{

	public PanelAnimationInfo inHouseAdPanelAnimation_Interstitial;
	private string adURL;
	public UITexture adGraphicsInterstitial;

	public void showInHouseAdPanelInterstitial (Texture adGraphics)
	{
		setAdDataInterstitial(adGraphics);
		inHouseAdPanelAnimation_Interstitial.Animate (true);
	}
	public void showInHouseAdPanelBanner (Texture adGraphics)
	{
		setAdDataBanner(adGraphics);

		if (InHouseAdBanner.instance != null && InHouseAdBanner.instance.banner != null) {
			InHouseAdBanner.instance.banner.bannerAnimation.Animate (true);
		}
	}

	public void hideInHouseAdInterstitial ()
	{
		inHouseAdPanelAnimation_Interstitial.Animate (false);
		// Both the close path and the click path reach this notification.
		InHouseAdController.Instance.interstitialClosed ();
	}
	public void hideInHouseAdBanner ()
	{
		if (InHouseAdBanner.instance != null && InHouseAdBanner.instance.banner != null) {
			InHouseAdBanner.instance.banner.bannerAnimation.Animate (false);
		}
	}
	/// <summary>
	/// The controller receives interstitialClicked first and then interstitialClosed through
	/// hideInHouseAdInterstitial.
	/// </summary>
	public void inHouseAdPressed_Interstitial ()
	{
		InHouseAdController.Instance.interstitialClicked ();
		hideInHouseAdInterstitial ();
	}
	public void inHouseAdPressed_Banner ()
	{
		InHouseAdController.Instance.bannerClicked ();

		hideInHouseAdBanner ();
	}


	private void setAdDataInterstitial (Texture adGraphics)
	{
		adGraphicsInterstitial.mainTexture = adGraphics;
	}
	private void setAdDataBanner (Texture adGraphics)
	{
		if (InHouseAdBanner.instance != null && InHouseAdBanner.instance.banner != null) {
			InHouseAdBanner.instance.banner.bannerTexture.mainTexture = adGraphics;
		}
	}

}

using UnityEngine;

/// <summary>
/// The in-house ad banner on screen: its panel animation and the texture that shows the ad's
/// graphic. The banner in the scene is the instance.
/// </summary>
public class InHouseAdBanner : MonoBehaviour {

	[System.Serializable]
	public class BannerElements {
		public PanelAnimationInfo bannerAnimation;
		public UITexture bannerTexture;
	}

	public static InHouseAdBanner instance;

	public BannerElements banner;
	public BannerAnchor anchor = BannerAnchor.BottomLeft;

	void Awake () {
		instance = this;
	}
}

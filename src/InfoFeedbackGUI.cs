/*
 * Drives the feedback prefab's widgets: a loading panel, a reward or text popup, and in-house ad
 * panels. Each is shown or hidden by animating a PanelAnimationInfo or by forwarding to
 * InHouseAdGUIController. showFeedback picks one of four layouts from the gold and gem amounts,
 * and a later text-only notice brings back the close button that a reward notice hides. Closing
 * through the button goes back to the InfoFeedback singleton so its close callback can run.
 */
using UnityEngine;

/// <summary>
/// The GUI part of a info popup.
/// </summary>
public class InfoFeedbackGUI : MonoBehaviour
{

	public PanelAnimationInfo loadingPanelAnimation;
	public PanelAnimationInfo popupPanelAnimation;
	
	public UILabel goldValue;
	public UILabel gemsValue;
	
	public GameObject goldContainer;
	public GameObject gemsContainer;

	//popup当中的各种UI元素
	public UILabel mainTitle;
	public UILabel generalInfo;

	/// <summary>
	/// Offset between the two reward rows when both are shown; it is zero until Start sets it, so a
	/// two-value popup shown before Start stacks both containers at the origin.
	/// </summary>
	private Vector3 valuePosition;
	public InHouseAdGUIController inHouseAds;

	//初始化UI位置
	void Start ()
	{
		valuePosition = new Vector3 (0, 50, 0);
	}
	
	/// <summary>
	/// 显示feedback提示信息
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="goldValue">Gold value.</param>
	/// <param name="gemValue">Gem value.</param>
	public void showFeedback (string title, int goldValue = 0, int gemValue = 0)
	{

		//赋值传来的值到UI显示上去
		this.goldValue.text = goldValue.ToString ();
		this.gemsValue.text = gemValue.ToString ();
		
		//按照不同情况显示不同的界面样式，居中还是左右分布
		//如果金币和宝石都为0 
		if (goldValue == 0 && gemValue == 0) {
			NGUITools.SetActive (goldContainer, false);
			NGUITools.SetActive (gemsContainer, false);
			generalInfo.text = title;
			mainTitle.text = string.Empty;
			// A reward notice may have hidden the close button; a text-only notice shows it again.
			transform.Find ("GUI/PanelAnimation/GUI/PopupGUI/Close").transform.localScale = Vector3.one;
			
			popupPanelAnimation.Animate (true, false);
		} else {
			if (goldValue == 0) {
				NGUITools.SetActive (goldContainer, false);
				NGUITools.SetActive (gemsContainer, true);
				gemsContainer.transform.localPosition = Vector3.zero;
			} else if (gemValue == 0) {
				NGUITools.SetActive (goldContainer, true);
				NGUITools.SetActive (gemsContainer, false);
				goldContainer.transform.localPosition = Vector3.zero;
			} else {
				NGUITools.SetActive (goldContainer, true);
				NGUITools.SetActive (gemsContainer, true);
				goldContainer.transform.localPosition = -valuePosition;
				gemsContainer.transform.localPosition = valuePosition;
			}
			
			mainTitle.text = title;
			generalInfo.text = string.Empty;
			
			popupPanelAnimation.Animate (true, false);
			// Runs after the popup starts animating and scales the close button to zero rather
			// than deactivating it; its Find path must match the one the text-only branch rescales
			// to one.
			OnChinesizaton ();
		}
	}
	
	/// <summary>
	/// Shows the loading bar.
	/// </summary>
	public void showLoadingBar ()
	{
		loadingPanelAnimation.Animate (true, false);
	}

	/// <summary>
	/// Hides the loading bar.
	/// </summary>
	public void hideFeedbackLoading ()
	{
		loadingPanelAnimation.Animate (false, false);
	}

	public void hideFeedbackPopup ()
	{
		Debug.Log("lordetec--InfoFeedbackGUI--hideFeedbackPopup");

		popupPanelAnimation.Animate (false, false);
	}
	
	/// <summary>
	/// Button hook: it goes through the singleton rather than hiding the popup here, so the
	/// registered close receiver is messaged and cleared.
	/// </summary>
	public void hideFeedbackButtonCall ()
	{
		InfoFeedback.Instance.hideFeedback ();
	}
	
	//***** IN HOUSE ADS ***************************************************************
	public void showInHouseAd_Interstitial (Texture adTexture)
	{
		Debug.Log ("showInHouseAd_Interstitial");
		inHouseAds.showInHouseAdPanelInterstitial (adTexture);
	}
	
	public void showInHouseAd_Banner (Texture banner)
	{        
		inHouseAds.showInHouseAdPanelBanner (banner);
	}
	
	public void hideInHouseAd_Interstitial ()
	{        
		inHouseAds.hideInHouseAdInterstitial ();
	}
	
	public void hideInHouseAd_Banner ()
	{
		inHouseAds.hideInHouseAdBanner ();
	}
	
	public void inHouseAdBannerPressed ()
	{        
		inHouseAds.inHouseAdPressed_Banner ();
	}

	//只是针对本界面进行的修改
	private void OnChinesizaton ()
	{
		//将提示框的关闭按钮隐藏
		transform.Find ("GUI/PanelAnimation/GUI/PopupGUI/Close").transform.localScale = Vector3.zero;
    }
}

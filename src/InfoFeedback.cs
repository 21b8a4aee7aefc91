using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Manager of a the feedback gui.
/// </summary>
public class InfoFeedback : MonoBehaviour
{		
	/// <summary>
	/// instance.
	/// </summary>
	static InfoFeedback instance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The
	/// instance.</value>
	public static InfoFeedback Instance {
		// Logs instead of throwing, so callers get null and fail later if this runs before Awake.
		get {
			if (instance == null) {
				Debug.LogError ("RewardFeedback, instance does not exist!");
			}
			return instance;
		}
	}

	private InfoFeedbackGUI feedbackGUI;

	private GameObject receiver = null;
	private string method = string.Empty;

	
	/// <summary>
	/// Awake this instance.
	/// 必须执行的方法，加给对象之后自动执行的，只执行一次
	/// </summary>
	void Awake ()
	{
		// Kept across scene loads, so the spawned FeedbackGUI child and the receiver survive with
		// it; a second copy in a later scene would overwrite the static reference.
		DontDestroyOnLoad (gameObject);
		instance = GetComponent<InfoFeedback> ();
	}
	
	/// <summary>
	/// Raises the level was loaded event.当场景加载完后调用
	/// </summary>
	/// <param name="level">Level.</param>
	void OnLevelWasLoaded (int level)
	{
		Debug.Log ("feedbackGuiLevelLOaded : " + Application.loadedLevelName);

		//在场景中寻找标签为GUIRoot的对象，找到返回GameObject
		GameObject guiRoot = GameObject.FindGameObjectWithTag ("GUIRoot");

		//escape if there is no feedbackGUI in current scene
		if (guiRoot != null && feedbackGUI != null) {
			// Matches the scene's GUI root scale so the popup lays out like the rest of that
			// scene's UI.
			feedbackGUI.transform.localScale = guiRoot.transform.localScale;
			// The panel is recreated rather than reused, so it joins the new scene's NGUI
			// hierarchy at depth 31, drawn above lower-depth panels.
			Destroy (feedbackGUI.GetComponent<UIPanel> ());
			feedbackGUI.gameObject.AddComponent<UIPanel> ().depth = 31;
		}
	}

	/// <summary>
	/// Safe to call repeatedly; only the first call loads the prefab. Every show/hide method below
	/// needs this to have run, or feedbackGUI is null.
	/// </summary>
	public void init ()
	{
		//将信息添加到游戏中
		if (feedbackGUI == null) {
                
			//Load GUI from resource folder 	
			GameObject g = Instantiate (Resources.Load ("FeedbackGUI", typeof(GameObject))) as GameObject;
			DontDestroyOnLoad (g);
			g.transform.parent = transform;
			feedbackGUI = g.GetComponent<InfoFeedbackGUI> ();
		}
	}
	
	/// <summary>
	/// Sets the receiver and the method called when the feedback closes.
	/// </summary>
	/// <param name="receiver">Receiver.</param>
	/// <param name="method">Method.</param>
	public void setReceiverOnFeedbackClose (GameObject receiver, string method)
	{
		// Only one receiver is held; a later call replaces an earlier one that has not fired yet.
		this.receiver = receiver;
		this.method = method;
	}
	
	public void showFeedback (string title, int goldValue = 0, int gemValue = 0)
	{
		//调用显示feedbackGUI
		feedbackGUI.showFeedback (title, goldValue, gemValue);
	}
	
	public void showLoadingBar()
	{
		feedbackGUI.showLoadingBar ();
	}
	
	/// <summary>
	/// Started by string name, so StopCoroutine("hideLoadingCoroutine") can cancel it.
	/// </summary>
	public void showLoadingBar(float hideAfterSeconds)
	{
		feedbackGUI.showLoadingBar ();
		StartCoroutine ("hideLoadingCoroutine", hideAfterSeconds);
	}
	
	IEnumerator hideLoadingCoroutine(float afterTime)
	{
		// Uses real time so the wait still ends while Time.timeScale is 0, as in pause.
		float startTime = Time.realtimeSinceStartup;
		
		while (Time.realtimeSinceStartup < startTime + afterTime)
		{
			//I am not sure what kind of weirdness could happen in UI while the time
			//is not moving, so I prefer to do nothing
			yield return null;
		}
		
		hideLoading();
	}

	/// <summary>
	/// Checks the internet connection.
	/// </summary>
	public void checkInternetConnection(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime = 1.0f)
	{
		// loadingTime is a minimum display time; the connection result is read at once, before the
		// wait.
		StartCoroutine (checkConnectionWithLoadingBar (loadingTime, receiver, internetConnectionOnMethod, internetConnectionOffMethod));
	}

	IEnumerator checkConnectionWithLoadingBar (float time, GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod)
	{
		showLoadingBar ();
		
		// Checked once at the start; a change during the wait is not seen.
		bool connectionOn = ConnectionChecker.isConnectedToInternet ();
        Debug.Log("lordetec--CheckConnectionWithLoadingBar--是否连接玩咯：" + connectionOn);
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + time) {
			//I am not sure what kind of weirdness could happen in UI while the time
			//is not moving, so I prefer to do nothing
			yield return null;
		}
		
		if (!connectionOn) {
			
			hideLoading ();
			if (receiver != null && internetConnectionOffMethod != null && internetConnectionOffMethod != string.Empty) {
				receiver.SendCustomMessage (internetConnectionOffMethod, gameObject);
			}
			
		} else {
			
			hideLoading ();
			//将receiver 指的节点调用OnInterenetServiceOn方法
			if (receiver != null && internetConnectionOnMethod != null && internetConnectionOnMethod != string.Empty) {
				receiver.SendCustomMessage (internetConnectionOnMethod, gameObject);
			}
		}
	}


	private void hideLoading ()
	{
		feedbackGUI.hideFeedbackLoading ();
	}

	public void hideFeedback ()
	{
		feedbackGUI.hideFeedbackPopup ();

		//调用receiver的方法（）
		if (receiver != null && method != null && method != string.Empty) {
			// Cleared before sending, so the callback fires once per registration and may register
			// and show a follow-up popup; the popup hides even without a receiver.
			GameObject closeReceiver = receiver;
			string closeMethod = method;
			//relase receiver and method
			receiver = null;
			method = string.Empty;
			closeReceiver.SendCustomMessage (closeMethod, gameObject);
		}
	}
	
	//***** IN HOUSE ADS ***************************************************************
	public void showInHouseAd_Interstitial (Texture banner)
	{
		Debug.Log (" showInHouseAd_Interstitial 1");

		// Only this ad entry point checks for a missing GUI; the others assume init() ran.
		if (feedbackGUI == null) {
			Debug.Log ("ERROR - FEEDBACK GUI IS NULL : " + Application.loadedLevelName);
		} else {
			if (banner != null) {
				feedbackGUI.showInHouseAd_Interstitial (banner);
			} else {
				Debug.Log ("Banner IS NULL");
			}
		}
	}
	
	public void showInHouseAd_Banner (Texture banner)
	{        
		feedbackGUI.showInHouseAd_Banner (banner);
	}
	
	public void hideInHouseAd_Interstitial ()
	{        
		feedbackGUI.hideInHouseAd_Interstitial ();
	}
	
	public void hideInHouseAd_Banner ()
	{
		feedbackGUI.hideInHouseAd_Banner ();
	}
	
	public void inHouseAdBannerPressed ()
	{
		feedbackGUI.inHouseAdBannerPressed ();
	}
	//***** END IN HOUSE ADS ***************************************************************

	public bool checkIfFeedbackGuiLoaded ()
	{
		// Callers can use this to decide whether init() is still needed.
		return feedbackGUI != null;
	}
	
}

using UnityEngine;

using UnityEngine.Advertisements;


public class AdvancedAds : MonoBehaviour 
{
	private bool admob_intestitial_loaded = false;
	private bool chartboost_intestitial_loaded = false;
	private bool chartboost_video_loaded = false;


	float video_time_stamp;
	float ad_time_stamp;


	public bool debug_logs_enabled;

	private bool try_show_admob;

	private bool first_impression = true;

	
	private static AdvancedAds instance;

	public static AdvancedAds Instance
	{
		get
		{
			if(instance == null)    
			{  
				instance =  FindObjectOfType(typeof (AdvancedAds)) as AdvancedAds;
				if (instance ==null)
				{
					GameObject empty_gameobject = GameObject.Find("AdvancedAds");
					if (empty_gameobject != null)
					{
						instance=empty_gameobject.GetComponent("AdvancedAds") as AdvancedAds;
					}
				}
				if(instance==null)
				{
					GameObject empty_gameobject = new GameObject("AdvancedAds");
					instance = empty_gameobject.AddComponent<AdvancedAds>();
					instance.debug_logs_enabled = false;
				}

				if(instance!=null)
				{
					DontDestroyOnLoad(instance.gameObject);     
				}
			}

			return instance;
		}

	}

	#region Public API 

	// static method - public API
	public static bool getAdsEnabled()
	{
		if (ConnectionChecker.isConnectedToInternet() && PrefsKeysMain.getAdsEnabled()) {
			return true;
		}

		return false;
	}

	// non static method - public API
	public void showAd()
	{
		bool first_lauch = PrefsKeysMain.getFirstLaunch();  // Check if we run at first
		try_show_admob = false;
		
		float video_threshold = 9000.0f;			//time after last video
		float interstitial_threshold = 9000.0f;		//time after last interstitial

		showDebugLog("show ad method");

		if (first_lauch&&first_impression)
		{		
			video_threshold = 150.0f;			
			interstitial_threshold = 150.0f;
		}
		else if (first_impression)
		{
#if UNITY_IOS
			video_threshold = AdSettings.threshold_start_next_video_IOS;
			interstitial_threshold = AdSettings.threshold_start_next_inter_IOS;
#else
			video_threshold = AdSettings.threshold_start_next_video_android;			
			interstitial_threshold = AdSettings.threshold_start_next_inter_android;
#endif
		}
		else
		{
#if UNITY_IOS
			video_threshold = AdSettings.threshold_normal_video_IOS;
			interstitial_threshold = AdSettings.threshold_normal_inter_IOS;
#else
			video_threshold = AdSettings.threshold_normal_video_android;			
			interstitial_threshold = AdSettings.threshold_normal_inter_android;
#endif
		}

		tryToShowAd(video_threshold, interstitial_threshold);

		if (!try_show_admob)
		{
			videoNotifyExternalSingletons();
		}
		
	}
	
	
	#endregion
	
	#region Main methods

	void tryToShowAd(float videoThreshold, float interstitialThreshold)
	{
		if (checkThresholdAndShowVideo(videoThreshold))
		{
			try_show_admob = true;	// the video's result callback notifies the loading screen
			return;
		}
		else
		{
			if ((Time.time - ad_time_stamp) > interstitialThreshold)//Если прошло достаточно времени с момента последней демонстрации рекламы
			{
				try_show_admob = true;
				showInterstitial();
			}
		}
	}

	

	bool checkThresholdAndShowVideo(float threshold)
	{
		showDebugLog("checkThresholdVideo");
		bool show_result = false;

		if ((Time.time - video_time_stamp) > threshold)
		{
			showDebugLog("checkThresholdVideo. threshold correct");
			show_result = showVideo();

			if (!show_result)
			{
				showDebugLog("checkThresholdVideo. wrond result - show interstitial");
				return false;
			}
			else
			{
				return true;
			}
		}

		return false;

	}

	void showInterstitial()
	{
		try_show_admob = true;

		if (admob_intestitial_loaded)
		{
			showDebugLog("try show admob interstitial loaded");
			GoogleMobileAd.ShowInterstitialAd();

		}
		else
		{
			GoogleMobileAd.StartInterstitialAd();
			videoNotifyExternalSingletons();
		}
	}

	bool showVideo()
	{
		showDebugLog("show video method");
		
		if (Advertisement.isReady())  // show unity ad
		{
			showDebugLog("unity ad is ready");
			showUnityAd();
			return true;
		}
		return false;
	}


	#endregion



	#region UnityAds



	void showUnityAd()
	{
		ShowOptions options = new ShowOptions();
		options.pause = true;
		options.resultCallback = result => {
			
			if (result == ShowResult.Failed)
				{showInterstitial();}
			else
			{ 
				video_time_stamp = Time.time;
				ad_time_stamp = Time.time;
				first_impression = false;
				videoNotifyExternalSingletons();
			}

			showDebugLog("UnityAd response LOG "+result.ToString());
		};		
	
		Advertisement.Show(null, options);
	}

	void videoNotifyExternalSingletons()
	{
		if (LoadingController.Instance != null)
			LoadingController.Instance.adsFeedBack ();
	}
	#endregion
	
	#region initialisation
	void tryToLoadAdMobInterstitial()
	{
		if (!admob_intestitial_loaded)
		{
			initAdmobAds();
		}
	}

	void tryToLoadUnityAd()
	{
		
		initUnityAds();

	}


	void Awake()
	{
		DontDestroyOnLoad(this);
		Init();
	}
	
	void OnEnable()
	{
		
		
	}
	
	public void Init()
	{
		ad_time_stamp = Time.time;
		video_time_stamp = Time.time;
		
		initAdmob();
		initUnityAds();

		InvokeRepeating("tryToLoadAdMobInterstitial", 10f, 25f);
		InvokeRepeating("tryToLoadUnityAd", 20f, 30f);

	}
	
	
	void initAdmob()
	{
		admob_intestitial_loaded = false;
		initAdmobAds();
	}
	
	
	void initAdmobAds()
	{
		if (!GoogleMobileAd.IsInited)
		{
			GoogleMobileAd.Init();
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", OnAdMobInterstisialsLoaded);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnAdMobInterstisialsOpen);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_closed", OnAdMobInterstisialsClosed);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_failed_loading", OnAdMobInterstisialsFailedLoading);
			GoogleMobileAd.LoadInterstitialAd();
		}
		else
		{
			if (!admob_intestitial_loaded)
			{
				GoogleMobileAd.LoadInterstitialAd();
			}
		}
	}

	void initUnityAds()
	{

		showDebugLog("Unity ads initUnityAds");
		if (Advertisement.isSupported)
		{
		
			Advertisement.allowPrecache = true;

			if (!Advertisement.isInitialized)
			{
				Advertisement.debugLevel = Advertisement.DebugLevel.DEBUG;
#if UNITY_ANDROID
				Advertisement.Initialize (AdSettings.unity_ads_android,false);		//Запуск юньитиАдс
#endif
#if UNITY_IOS
				Advertisement.Initialize (AdSettings.unity_ads_IOS);
#endif
			}
			else
			{
				showDebugLog("Unity ads initUnityAds : ads is initialized");
			}
		}
		else
		{
			showDebugLog("Platform not supported");
		}
		

	}

	
	#endregion
	
	
	#region admob payback
	void OnAdMobInterstisialsLoaded()
	{
		
		admob_intestitial_loaded = true;
		showDebugLog("admob interstitial loaded");
	}

	void OnAdMobInterstisialsOpen()
	{
		if (LoadingController.Instance != null)
			LoadingController.Instance.adsFeedbackAdmobPressed ();

		ad_time_stamp = Time.time;
		
		admob_intestitial_loaded = false;  // Признак того, что интерстициальный баннер загружен
		first_impression = false;
		
		showDebugLog("admob interstitial open");
	}

	void OnAdMobInterstisialsClosed()
	{
		if (LoadingController.Instance != null)
			LoadingController.Instance.adsFeedbackAdmobClosed ();
		videoNotifyExternalSingletons ();	

		admob_intestitial_loaded = false;
		showDebugLog("admob interstitial closed");

	}
	

	void OnAdMobInterstisialsFailedLoading()
	{
		videoNotifyExternalSingletons ();
		admob_intestitial_loaded = false;
		showDebugLog("admob interstitial failed loading");
		
	}
	#endregion
	
	void OnDisable()
	{
		
	}
	
	
	#region service
	
	private void showDebugLog(string message)
	{
		if (debug_logs_enabled)			
			Debug.Log(message);
	}
	
	public void SaveAdShown( bool isVideo )
	{
		ad_time_stamp = Time.time;
		
		if ( isVideo )
		{
			video_time_stamp = Time.time;
		}
	}
	#endregion
}

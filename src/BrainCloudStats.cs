using UnityEngine;
using System.Collections;
using BrainCloud;
using LitJson;
using System.Collections.Generic;
using System;

public class BrainCloudStats : MonoBehaviour {

    //Info
    string bundle_urlSource1 = string.Empty;
    string bundle_urlSource2 = string.Empty;
    string bundle_urlSource3 = string.Empty;

    bool bundle_isTestMode = false;
    int bundle_primary = 1;

    int max_source_count = 3;

   
    string bundle_test_name = "unknown";
    bool bundle_testSpeed = false;

    [SerializeField]
    public List<string> inHouseAdsUrls = new List<string>();

    private bool assetBundleInitialized=false;

    string more_games_android = string.Empty;
    string more_games_ios = string.Empty;

    int app_version =  1000;
    string platformName = "ios";

    private static BrainCloudStats instance;

    /// <summary>
    /// Finds the instance placed in the connector scene, or creates one, and keeps it across scene
    /// loads.
    /// </summary>
    public static BrainCloudStats Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<BrainCloudStats>();//the actual object is in connector scene
                if (instance == null)
                {
                    GameObject container = new GameObject("BrainCloudStats");
                    instance = container.AddComponent<BrainCloudStats>();
                }
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public static string filesBaseUrl = "http://sharedprod.braincloudservers.com/s3/portal/g/YOUR_APP_ID/cust/";

    //You can record one or more player stats, each with a string name and integer value.
    public class Stat
    {
        public Stat(string aName, int aValue)
        {
            m_statName = aName;
            m_statValue = aValue;
        }
        public string m_statName { get; set; }
        public int m_statValue { get; set; }
    }

    public void ReadGlobalProperties()
    {
        Debug.Log("readPropertiesTry");
        AnalyticsController.reportBrainCloudReadPropertiesTry();
        BrainCloudWrapper.GetBC().GlobalAppService.ReadProperties(PropertiesSuccess_Callback, PropertiesFailure_Callback, null);
        
    }



	/// <summary>
	/// Cached values are loaded from prefs first, so links and bundle sources have values offline
	/// or before the properties arrive.
	/// </summary>
	void Awake () {
        assetBundleInitialized = false;
		DontDestroyOnLoad(this.gameObject);
        ReadDataFromPrefs();
    }

    void ReadDataFromPrefs()
    {
        // A saved link overrides the built-in default. The default is used only when nothing has
        // been saved yet.
        GlobalURLs.OTHER_GAMES_LINK = PrefsKeysBackend.getIOSMoreGamesLink(GlobalURLs.OTHER_GAMES_LINK);
        more_games_ios = GlobalURLs.OTHER_GAMES_LINK;

        GlobalURLs.OTHER_GAMES_LINK_GP = PrefsKeysBackend.getAndroidMoreGamesLink(GlobalURLs.OTHER_GAMES_LINK_GP);
        more_games_android = GlobalURLs.OTHER_GAMES_LINK_GP;



        // A source slot is read only when a matching CDN entry exists to serve as its default.
        // Slots without one stay empty.
        if (AssetBundleConfig.CDN_URLS != null)
        {

            if (AssetBundleConfig.CDN_URLS.Count >= 1)
            {
                // These keys depend on the app version, so a new version starts again from the CDN
                // defaults.
                bundle_urlSource1 = PrefsKeysBackend.getBundleUrlSource(1, PrefsKeysMain.getCurrentVersion(1000), AssetBundleConfig.CDN_URLS[0]);
            }
            if (AssetBundleConfig.CDN_URLS.Count >= 2)
            {
                bundle_urlSource2 = PrefsKeysBackend.getBundleUrlSource(2, PrefsKeysMain.getCurrentVersion(1000), AssetBundleConfig.CDN_URLS[1]);
            }
            if (AssetBundleConfig.CDN_URLS.Count >= 3)
            {
                bundle_urlSource3 = PrefsKeysBackend.getBundleUrlSource(3, PrefsKeysMain.getCurrentVersion(1000), AssetBundleConfig.CDN_URLS[2]);
            }
        }

        // There is no CDN default for these two values, so an unsaved value reads as 0.
        max_source_count = PrefsKeysBackend.getBundleMaxSources(PrefsKeysMain.getCurrentVersion(1000));
        bundle_primary = PrefsKeysBackend.getBundlePrimarySource(PrefsKeysMain.getCurrentVersion(1000));
    }

    void SaveDataToPrefs()
    {

    }

    void SetAppVersionAndPlatformName()
    {
        app_version = PrefsKeysMain.getCurrentVersion(1000);

#if UNITY_IOS
        platformName = "ios";
#endif
#if UNITY_ANDROID
        platformName = "android";
#endif
    }
	
	private void PropertiesSuccess_Callback(string responseData, object cbObject)
    {
        Debug.Log("propertiess Success");
        AnalyticsController.reportBrainCloudReadPropertiesSuccess();

        JsonData j_json = JsonMapper.ToObject(responseData);

        // Each property is read as data.<name>.value.
        JsonData j_data = j_json["data"];
        IDictionary d_data = BrainCloudJsonHelper.getDictionaryFromJsonData(j_data);


        // This must run before url_active is built, because that key name ends with platformName.
        SetAppVersionAndPlatformName();

        string moreGamesIOs = "more_games_link_ios";
        string moreGamesAndroid = "more_games_link_android";
        
        if (BrainCloudJsonHelper.tDictionaryContainsKey(d_data, moreGamesIOs)) {
            more_games_ios = j_data[moreGamesIOs]["value"].ToString();
        }

        if (BrainCloudJsonHelper.tDictionaryContainsKey(d_data, moreGamesAndroid)) {
            more_games_android = j_data[moreGamesAndroid]["value"].ToString();
        }

		// This runs even when no link was received, and then it saves again the values loaded from
		// prefs.
		setOtherGamesLinks();

		string url_inHouseAds = "in_house_ads_base_url";
		string url_active = "in_house_ads_active_names_"+platformName;

		// Both the base URL and the active list are needed. If either is missing, no ad data is
		// loaded.
		if (BrainCloudJsonHelper.tDictionaryContainsKey(d_data, url_inHouseAds) 
			&& BrainCloudJsonHelper.tDictionaryContainsKey(d_data, url_active)) {
		
			setInHouseAdsUrls(j_data[url_inHouseAds]["value"].ToString(),j_data[url_active]["value"].ToString());		

		}

        //RESTARTING LEVEL UPON RECEIVING DATA IF WAS ON CONNECTOR
        if (Application.loadedLevelName == SceneManager.backendConnector) {
            Application.LoadLevel(SceneManager.mainMenu);
        }



    }

	/// <summary>
	/// activeCampaigns is a comma-separated list of file names. For example, base "B/" with
	/// "a,b.json" gives "B/a.txt" and "B/b.json".
	/// </summary>
	void setInHouseAdsUrls(string baseUrl, string activeCampaigns) {
		
		Debug.Log("propertiess Set in house Ads urls");
		// An empty value, "NONE" or "none" means no active campaigns, and the ad controller is not
		// called.
		if (activeCampaigns == null || activeCampaigns==string.Empty || activeCampaigns=="NONE" || activeCampaigns=="none") {
			return;
		}

		string[] campaignArray = activeCampaigns.Split(',');

		if (campaignArray.Length>0) {
			
			for (int i=0; i<campaignArray.Length; i++) {
				// A name without a dot gets ".txt" added. A name that contains a dot is kept as
				// given.
				if (!campaignArray[i].Contains("."))
				campaignArray[i] += ".txt";
				inHouseAdsUrls.Add(baseUrl + campaignArray[i]);
			}
			
			InHouseAdController.Instance.loadAdData(inHouseAdsUrls);
			
		} 
		
		
	}


    /// <summary>
    /// An empty value or "-" keeps the current link. Any other value replaces the link and is
    /// saved.
    /// </summary>
    void setOtherGamesLinks()
    {
        Debug.Log(" TRY setting more games link : " + more_games_android);
        if (more_games_android != string.Empty && more_games_android != "-") {
            Debug.Log("setting more games link : " + more_games_android);
            GlobalURLs.OTHER_GAMES_LINK_GP = more_games_android;
            PrefsKeysBackend.setAndroidMoreGamesLink(more_games_android);
        }

        if (more_games_ios != string.Empty && more_games_ios != "-") {
            GlobalURLs.OTHER_GAMES_LINK = more_games_ios;
            PrefsKeysBackend.setIOSMoreGamesLink(more_games_ios);
        }
    }

    /// <summary>
    /// On failure the cached prefs values stay in use. The connector scene still moves on, so
    /// startup does not wait on this call.
    /// </summary>
    private void PropertiesFailure_Callback(int a, int b, string responseData, object cbObject)
    {
        Debug.Log("propertiess FAILURE");
        AnalyticsController.reportBrainCloudReadPropertiesError();
        Debug.LogError(responseData);

        if (Application.loadedLevelName == SceneManager.backendConnector) {
            Application.LoadLevel(SceneManager.mainMenu);
        }

    }

   



}

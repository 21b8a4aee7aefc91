/*
 * Runs in-house cross-promotion ads. Campaign rules arrive as JSON from the URLs given to
 * loadAdData, and saveAdInfo stores them in inHouseAds. processAdData then decides whether this
 * player may see each campaign, and if so its pictures are found in persistentDataPath or
 * downloaded. Once a campaign's pictures of a kind are settled, it joins the interstitial queue,
 * the banner queue or both; each queue is ordered by priority, smaller number first. Every
 * adCheckPeriod seconds Update calls checkIfShouldShowAd, which shows the first fitting campaign
 * through InfoFeedback once nextInterstitialDisplayPossibleTime or nextBannerDisplayPossibleTime
 * has passed. After each display, close and settled picture set, recheckTimingConditions derives
 * those two times again from the queue heads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// A single instance is meant to live across scenes; reach it through Instance so the lazy setup in
/// that getter runs.
/// </summary>
public class InHouseAdController : MonoBehaviour {

		public static bool TEST_SCENE = true;
		public static string TEST_SCENE_NAME = "TestInHouseAds";
	
		private static InHouseAdController instance;

		/// <summary>
		/// Every campaign known this run; currentlyShowingInterstitial and currentlyShowingBanner
		/// hold indexes into this list.
		/// </summary>
		public List<InHouseAdData> inHouseAds ;
		/// <summary>
		/// Campaign IDs ready to show as interstitials, kept ordered by addActiveCampaign so that
		/// smaller priority numbers come first; findAdToShow walks it from the front.
		/// </summary>
		public List<string> activeInHouseAdsInterstitials = new List<string>();
		/// <summary>
		/// Same as the interstitial queue, for banners.
		/// </summary>
		public List<string> activeInHouseAdsBanners = new List<string>();
		
		/// <summary>
		/// Set to the entry saveAdInfo last worked on, even when that call returns early on a
		/// missing key.
		/// </summary>
		public InHouseAdData tempAdData;
		
		/// <summary>
		/// Loading one of these scenes calls recheckAllData, which is still limited by
		/// timeBetweenDataChecks.
		/// </summary>
		public List<string> levelNamesWhenRecheckAdData = new List<string> {"MainMenu","CatCustomization","ChooseLevel"};
		public float adCheckPeriod = 1f; //IN SECONDS
		public float timeBetweenDataChecks = 60;//in seconds
		/// <summary>
		/// Starting far below zero lets the first recheckAllData pass its time check: at startup 0
		/// - (-999) = 999, which is more than 60.
		/// </summary>
		private float lastRecheckTime = -999;
		/// <summary>
		/// When true, loading a scene moves the next ad check to showBannerOnLeveloadedDelay
		/// seconds later instead of waiting out adCheckPeriod.
		/// </summary>
		public bool checkAdOnLevelLoaded = true;
		public float showBannerOnLeveloadedDelay = 1;
		
		/// <summary>
		/// Times here are Time.realtimeSinceStartup seconds. A banner with saveTimeAsInterstitial
		/// also writes this field.
		/// </summary>
		public float timeLastAdShownInterstitial;
		public float timeLastAdShownBanner;
		public float timeLastLevelLoaded;
		/// <summary>
		/// These counts start at zero each launch, and recheckTimingConditions uses them to tell
		/// whether anything has been shown yet.
		/// </summary>
		public int interstitialShownCountThisLaunch;
		public int bannerShownCountThisLaunch;
		
		/// <summary>
		/// A time this far off means no ad of the kind can come; recheckTimingConditions puts it
		/// back when a queue is empty.
		/// </summary>
		public float nextBannerDisplayPossibleTime = 9999999f;
		public float nextInterstitialDisplayPossibleTime = 9999999f;
		
		//VARIABLES FOR DISPLAYING CURENT INTERSTITIAL
		public bool isDisplayingInterstitial;
		public bool isDisplayingInterstitialFromBanner;
		/// <summary>
		/// -1 means nothing is showing. Click handlers return early on -1.
		/// </summary>
		public int currentlyShowingInterstitial = -1; //for which inHouseAd we are displayin
		public int currentlyShowingBanner = -1; //for which inHouseAd we are displayin
		/// <summary>
		/// Holds the picture name without the persistentDataPath prefix, for analytics.
		/// </summary>
		public string currentlyShowingInterstitialTexture = "unknown";
		public string currentlyShowingbannerTexture = "unknown";
		
		public bool isDisplayingBanner;
		/// <summary>
		/// Update runs checkIfShouldShowAd once realtimeSinceStartup reaches this value;
		/// OnLevelWasLoaded can move it earlier or later.
		/// </summary>
		private float nextAdCheckTime;

		/// <summary>
		/// First use looks for an existing component in the scene, otherwise creates a GameObject
		/// with one, keeps it through scene loads and calls StartInHouseAds; later uses return the
		/// cached instance.
		/// </summary>
		public static InHouseAdController Instance {
			get {
				if(instance==null) {
					instance = FindObjectOfType(typeof(InHouseAdController)) as InHouseAdController;
	
					if(instance==null) 
						instance = new GameObject("InHouseAdController").AddComponent<InHouseAdController>();
				
					if(instance!=null) 
						DontDestroyOnLoad(instance.gameObject);
					instance.StartInHouseAds();
				}			
				return instance;
			}
		}
		
		/// <summary>
		/// Keeps any campaigns already in the list and delays the first ad check by adCheckPeriod
		/// seconds.
		/// </summary>
		public void StartInHouseAds() {
			Debug.Log("ihad--InHouseAdController--StartInHouseAds");
			if(inHouseAds == null) {
				inHouseAds = new List<InHouseAdData>();
			}
			timeLastLevelLoaded = Time.realtimeSinceStartup;
			nextAdCheckTime = Time.realtimeSinceStartup + adCheckPeriod;
		}
		
		/// <summary>
		/// Shows the first campaign in the queue (highest priority first) that may show in this
		/// scene, or in the special event that stands for it: an interstitial once its time has
		/// come, a banner once its own has, both at once only when the one showing allows mixing
		/// with a lower priority.
		/// </summary>
		public void checkIfShouldShowAd() {
			Debug.Log("ihad--InHouseAdController--checkIfShouldShowAd");
			// A non-empty special event name stands in for the scene name, so campaign scene lists
			// can target the event instead.
			string scene = InHouseAdDisplaySettings.Instance.CurrentSpecialEvent;
			if(scene == string.Empty) {
				scene = Application.loadedLevelName;
			}
			float now = Time.realtimeSinceStartup;
			// Interstitial and banner are checked independently in the same call, so one pass can
			// start both if findAdToShow allows the mix.
			if(!isDisplayingInterstitial && now >= nextInterstitialDisplayPossibleTime) {
				InHouseAdData ad = findAdToShow(true, scene);
				if(ad != null) {
					showInHouseAdInterstital(ad, false);
				}
			}
			if(!isDisplayingBanner && now >= nextBannerDisplayPossibleTime) {
				InHouseAdData ad = findAdToShow(false, scene);
				if(ad != null) {
					showInHouseAdBanner(ad, false);
				}
			}
		}
		
		/// <summary>
		/// Returns the first campaign in the queue of the requested kind that fits the scene and
		/// the mixing rule, or null. The "shown" campaign is the one displayed as the other kind: a
		/// banner when an interstitial is being chosen, and the reverse. For example, with a banner
		/// of priority 5 showing and allowMixingBannerWithLowerPriority set, an interstitial
		/// candidate of priority 3 is skipped and one of priority 7 is returned; without the flag,
		/// only the same campaign may show.
		/// </summary>
		private InHouseAdData findAdToShow(bool isInterstitial, string scene) {
			List<string> cue = isInterstitial ? activeInHouseAdsInterstitials : activeInHouseAdsBanners;
			int shownIndex = isInterstitial ? currentlyShowingBanner : currentlyShowingInterstitial;
			// The range check keeps a -1 or stale index from reading outside inHouseAds.
			InHouseAdData shown = shownIndex >= 0 && shownIndex < inHouseAds.Count ? inHouseAds[shownIndex] : null;
			foreach(string id in cue) {
				InHouseAdData ad = getAdDataFromId(id);
				List<string> scenes = isInterstitial ? ad.serverData.scenesInterstitialAvailable : ad.serverData.scenesBannerAvailable;
				// An empty scene list means the campaign may show in any scene.
				if(scenes.Count > 0 && !scenes.Contains(scene)) {
					continue;
				}
				if(shown != null && shown != ad) {
					bool mixing = isInterstitial ? shown.serverData.allowMixingBannerWithLowerPriority : shown.serverData.allowMixingInterstitialWithLowerPriority;
					if(!mixing || ad.serverData.priority < shown.serverData.priority) {
						continue;
					}
				}
				return ad;
			}
			return null;
		}
		
		//BANNER VERSION
		private void showInHouseAdBanner(InHouseAdData adData,bool clickedFromBanner) {
			Debug.Log("ihad--InHouseAdController--showInHouseAdBanner");
			List<string> paths = adData.processedData.textureBannerActivePaths;
			// Rotates through the campaign's pictures: a last index of -1 with 3 paths gives 0,
			// and a last index of 2 gives (2+1)%3 = 0 again.
			int shownIndex = (adData.processedData.lastDisplayedBannerIndex + 1) % paths.Count;
			string path = getTexturePath(paths, shownIndex);
			// The list index is kept, not the campaign, so the click handlers can find the
			// campaign again with inHouseAds[currentlyShowingBanner].
			currentlyShowingBanner = getAdDataIndexFromId(adData.serverData.ID);
			currentlyShowingbannerTexture = getTextureNameFromPath(path);
			isDisplayingBanner = true;
			actualShowBanner(LoadImage(path));
			// saveAdShown runs after the picture is handed to InfoFeedback, and it may take the
			// campaign out of the queue once it reaches its display cap.
			saveAdShown(false, adData, shownIndex, currentlyShowingbannerTexture);
		}
		private string getTextureNameFromPath(string path) {
			// Strips the persistentDataPath folder and its slash, so "…/promo1.png" reports as
			// "promo1.png".
			path = path.Replace(Application.persistentDataPath+"/",string.Empty);
			return path;
		}
		private void showInHouseAdInterstital(InHouseAdData adData,bool clickedFromBanner) {
			Debug.Log("ihad--InHouseAdController--showInHouseAdInterstital");
			List<string> paths = adData.processedData.textureInterstitialActivePaths;
			int shownIndex = (adData.processedData.lastDisplayedInterstitialIndex + 1) % paths.Count;
			string path = getTexturePath(paths, shownIndex);
			currentlyShowingInterstitial = getAdDataIndexFromId(adData.serverData.ID);
			currentlyShowingInterstitialTexture = getTextureNameFromPath(path);
			isDisplayingInterstitial = true;
			// bannerClicked passes true when this interstitial opens from a banner click; the
			// checker passes false.
			isDisplayingInterstitialFromBanner = clickedFromBanner;
			actualShowInterstitial(LoadImage(path));
			saveAdShown(true, adData, shownIndex, currentlyShowingInterstitialTexture, clickedFromBanner);
		}
		
		/// <summary>A click counts, marks the target game as clicked at this priority and opens its store page.</summary>
		public void interstitialClicked() {Debug.Log("ihad--InHouseAdController--interstitialClicked");
			// A click arriving when no interstitial is recorded as showing does nothing.
			if(currentlyShowingInterstitial < 0) {
				return;
			}
			InHouseAdData ad = inHouseAds[currentlyShowingInterstitial];
			ad.processedData.clickedCountInterstitial++;
			PrefsKeysInHouseAds.addAdClickedCnt(ad.serverData.ID, true);
			// processAdData lets a campaign through only while the value stored for its target
			// game is greater than its priority, so this click can keep that game's campaigns out
			// on later rechecks.
			PrefsKeysInHouseAds.setHighestPriorityClickedIfPossible(ad.serverData.targetGameName, ad.serverData.priority);
			AnalyticsController.reportInHouseAdInterstitial(ad.serverData.ID, ad.serverData.targetGameName, true, currentlyShowingInterstitialTexture, InHouseAdDisplaySettings.Instance.CurrentSpecialEvent);
			Application.OpenURL(ad.serverData.targetUrlAndroid);
		}
		
		/// <summary>Reads every campaign's rules again, at most once every timeBetweenDataChecks seconds.</summary>
		public void recheckAllData() {
			// Example: with timeBetweenDataChecks at 60, a call 40 seconds after the last full
			// recheck returns without doing anything.
			if(Time.realtimeSinceStartup - lastRecheckTime < timeBetweenDataChecks) {
				return;
			}
			lastRecheckTime = Time.realtimeSinceStartup;
			for(int i = 0; i < inHouseAds.Count; i++) {
				// Each campaign's graphics and queue places are rebuilt by processAdData, or it is
				// taken out of both queues.
				processAdData(i);
			}
		}
		
		public void interstitialClosed() {
			// Clearing the index stops later interstitialClicked calls from acting on this
			// campaign.
			isDisplayingInterstitial = false;
			isDisplayingInterstitialFromBanner = false;
			currentlyShowingInterstitial = -1;
			recheckTimingConditions();
		}
		
		void Update () {
			// Polling realtimeSinceStartup, not frame time, so a zero timeScale does not stop ads
			// from showing.
			if(Time.realtimeSinceStartup >= nextAdCheckTime) {
				nextAdCheckTime = Time.realtimeSinceStartup + adCheckPeriod;
				checkIfShouldShowAd();
			}
		}

		/// <summary>
		/// A click on the banner opens the campaign's interstitial, until the banner has been
		/// clicked maxClickedCountBanner times (0: no limit); after that, or without interstitial
		/// pictures, it opens the store page.
		/// </summary>
		public void bannerClicked() { Debug.Log("ihad--InHouseAdController--bannerclicked");
			if(currentlyShowingBanner < 0) {
				return;
			}
			InHouseAdData ad = inHouseAds[currentlyShowingBanner];
			ad.processedData.clickedCountBanner++;
			PrefsKeysInHouseAds.addAdClickedCnt(ad.serverData.ID, false);
			AnalyticsController.reportInHouseAdBanner(ad.serverData.ID, ad.serverData.targetGameName, true, false, currentlyShowingbannerTexture, currentlyShowingInterstitialTexture, InHouseAdDisplaySettings.Instance.CurrentSpecialEvent);
			// The banner state is cleared before a possible interstitial, so findAdToShow no
			// longer treats this banner as showing.
			isDisplayingBanner = false;
			currentlyShowingBanner = -1;
			// The count has already been raised, so with a limit of 2 the first and second clicks
			// open the interstitial and the third opens the store page.
			bool underLimit = ad.serverData.maxClickedCountBanner == 0 || ad.processedData.clickedCountBanner <= ad.serverData.maxClickedCountBanner;
			// An interstitial already on screen sends the click to the store page instead.
			if(underLimit && !isDisplayingInterstitial && ad.processedData.textureInterstitialActivePaths.Count > 0) {
				showInHouseAdInterstital(ad, true);
			} else {
				PrefsKeysInHouseAds.setHighestPriorityClickedIfPossible(ad.serverData.targetGameName, ad.serverData.priority);
				Application.OpenURL(ad.serverData.targetUrlAndroid);
			}
		}
		
		public void closeBanner() {
			// InfoFeedback is asked to hide the banner only when one is recorded as showing; the
			// state is reset and timings rechecked either way.
			if(isDisplayingBanner) {
				InfoFeedback.Instance.hideInHouseAd_Banner();
			}
			isDisplayingBanner = false;
			currentlyShowingBanner = -1;
			recheckTimingConditions();
		}
		
		/// <summary>
		/// Counts the display (for this launch and saved), remembers which picture was shown, and
		/// sets the time the next one may come; a campaign that reached its display count leaves
		/// the queue.
		/// </summary>
		private void saveAdShown(bool isInterstitial, InHouseAdData adData, int shownIndex, string texname,bool isInterstitialFromBanner=false) { Debug.Log("ihad--InHouseAdController--saveAdShown");
			// Both kinds save the shown picture index and a display count per campaign ID in
			// PrefsKeysInHouseAds; processAdData reads these back.
			string id = adData.serverData.ID;
			float now = Time.realtimeSinceStartup;
			adData.processedData.lastDisplayTime = now;
			PrefsKeysInHouseAds.setLastShownIndex(id, shownIndex, isInterstitial);
			PrefsKeysInHouseAds.addAdDisplayedCnt(id, isInterstitial);
			if(isInterstitial) {
				adData.processedData.lastDisplayedInterstitialIndex = shownIndex;
				adData.processedData.displayCountInterstitial++;
				interstitialShownCountThisLaunch++;
				timeLastAdShownInterstitial = now;
				AnalyticsController.reportInHouseAdInterstitial(id, adData.serverData.targetGameName, false, texname, InHouseAdDisplaySettings.Instance.CurrentSpecialEvent);
				// With maxDisplayCountInterstitial at 3, the third display leaves the interstitial
				// queue; 0 means no cap.
				if(adData.serverData.maxDisplayCountInterstitial > 0 && adData.processedData.displayCountInterstitial >= adData.serverData.maxDisplayCountInterstitial) {
					removeAdFromCue(id, true, false);
				}
			} else {
				adData.processedData.lastDisplayedBannerIndex = shownIndex;
				adData.processedData.displayCountBanner++;
				bannerShownCountThisLaunch++;
				timeLastAdShownBanner = now;
				// A banner counted as an interstitial also pushes back the next interstitial
				// through timeBetweenDisplays in recheckTimingConditions.
				if(adData.serverData.saveTimeAsInterstitial) {
					timeLastAdShownInterstitial = now;
				}
				AnalyticsController.reportInHouseAdBanner(id, adData.serverData.targetGameName, false, false, texname, "unknown", InHouseAdDisplaySettings.Instance.CurrentSpecialEvent);
				if(adData.serverData.maxDisplayCountBanner > 0 && adData.processedData.displayCountBanner >= adData.serverData.maxDisplayCountBanner) {
					removeAdFromCue(id, false, true);
				}
			}
			// Must run after the counts and times above change, since it reads them and the queues
			// to set the next display times.
			recheckTimingConditions();
		}
		
		private void actualShowInterstitial(UnityEngine.Texture2D textureToShow) {
			InfoFeedback.Instance.showInHouseAd_Interstitial(textureToShow);
		}
		
		private void actualShowBanner(UnityEngine.Texture2D textureToShow) {
			if(InHouseAdBanner.instance != null) {
				// The banner anchor is picked for the loaded scene, or for a special event that
				// overrides it, before the banner shows.
				InHouseAdBanner.instance.anchor = InHouseAdDisplaySettings.Instance.getBannerAnchorForSceneOrOverrideWithEvent(Application.loadedLevelName);
			}
			InfoFeedback.Instance.showInHouseAd_Banner(textureToShow);
		}
		
		//LIST BELOW CONTAINS LIST OF PATHS for files text1.png,text2.png... and we will return that text2 path only, 
		private string getTexturePath(List<string> paths, int showIndex) {
			// With no paths this returns the text "error". LoadImage then finds no such file and
			// gives null.
			if(paths==null || paths.Count < 1) {
				return "error";
			} 
			return paths[showIndex];
		}
		
		/// <summary>
		/// Each URL gets its own coroutine, so several rule files load in parallel and are saved in
		/// whatever order they finish.
		/// </summary>
		public void loadAdData(List<string> adDataUrls) { Debug.Log("ihad--InHouseAdController--loadAdData");
			foreach(string url in adDataUrls) {
				AnalyticsController.reportInHouseAdLoadAdDataAttempt(url);
				StartCoroutine(downloadAdInfo(url));
			}
		}
		
		IEnumerator downloadAdInfo(string url) {
			WWW www = new WWW(url);
			// Polls once a frame until the request finishes.
			while (!www.isDone) {
				Debug.Log("!www");
				yield return null;
			}
			// A failed request is only reported; stored campaigns keep their earlier rules.
			if(www.error!=null) {
				AnalyticsController.reportInHouseAdLoadAdDataFailure(url);
			} else {
				JsonData jsonData = JsonMapper.ToObject(www.text);
				if(jsonData != null) {
					saveAdInfo(jsonData);
				}
				AnalyticsController.reportInHouseAdLoadAdDataSuccess(url);
			}
			www.Dispose();
		}
		
		/// <summary>
		/// Returns the text after the last '/', for example "a/b/c.png" gives "c.png"; a URL ending
		/// in '/' gives an empty string.
		/// </summary>
		private string getFilenameFromUrl(string url) {
			string[] urlParts = url.Split(new char[] { '/' });
			if(urlParts.Length > 0) {
				url = urlParts[urlParts.Length-1];
			}
			return url;
		}
		
		/// <summary>
		/// Linear search by ID that returns the first match, or null when the ID is unknown or the
		/// list is empty.
		/// </summary>
		private InHouseAdData getAdDataFromId(string id) {
			if(inHouseAds ==null || inHouseAds.Count < 1) {
				return null;
			}
			for(int i = 0; i< inHouseAds.Count; i++) {
				if(inHouseAds[i].serverData.ID == id) {
					return inHouseAds[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Same search as getAdDataFromId, returning the list index or -1.
		/// </summary>
		private int getAdDataIndexFromId(string id) {
			if(inHouseAds ==null || inHouseAds.Count < 1) {
				return -1;
			}
			for(int i = 0; i< inHouseAds.Count; i++) {
				if(inHouseAds[i].serverData.ID == id) {
					return i;
				}
			}
			return -1;
		}
		
		private void saveAdInfo(JsonData jsonData) {
			//broken in older version of json get net 2.0: jsonData.ContainsKey("ID")
			IDictionary jsonDictionary = BrainCloudJsonHelper.getDictionaryFromJsonData( jsonData );
			
			// A document without an ID is ignored before anything is stored.
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "ID")) {
				return;
			}
			
			string tID = jsonData["ID"].ToString();
			
			int foundIndex = getAdDataIndexFromId(tID); //this index is basicly the index in ad data array
			
			// For a known ID this is the stored entry itself. Fields written below stay changed
			// even if a later key is missing and the method returns early.
			InHouseAdData dataToSave = getAdDataFromId(tID);
			
			if(dataToSave==null) { Debug.Log("<color='red'>add data is null</color>");
				dataToSave = new InHouseAdData();
				dataToSave.serverData = new InHouseAdData.InHouseAdServerData();
				dataToSave.processedData = new InHouseAdData.InHouseAdProcessedData();
			}
			
			tempAdData = dataToSave;
			
			// The keys are read in this fixed order, and each one is required. A missing key
			// returns at once, and the campaign is not added or processed on that call.
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "targetGameName")) {
				return;
			}
			dataToSave.serverData.targetGameName = jsonData["targetGameName"].ToString();
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "ID")) {
				return;
			}
			dataToSave.serverData.ID = jsonData["ID"].ToString();
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "priority")) {
				return;
			}
			// int.Parse and float.Parse throw on text they cannot read, which ends this call
			// partway.
			dataToSave.serverData.priority = int.Parse(jsonData["priority"].ToString());
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "allowMixingInterstitialWithLowerPriority")) {
				return;
			}
			// Only the value 1 reads as true; any other integer reads as false.
			dataToSave.serverData.allowMixingInterstitialWithLowerPriority = int.Parse(jsonData["allowMixingInterstitialWithLowerPriority"].ToString()) ==1;
			
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "allowMixingBannerWithLowerPriority")) {
				return;
			}
			dataToSave.serverData.allowMixingBannerWithLowerPriority = int.Parse(jsonData["allowMixingBannerWithLowerPriority"].ToString()) ==1;
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "texturesBaseUrl")) {
				return;
			}
			dataToSave.serverData.texturesBaseUrl = jsonData["texturesBaseUrl"].ToString();
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "textureInterstitialNames")) {
				return;
			}
			// The picture and scene lists are comma-separated strings split by
			// separateListOfStringsWithComma.
			dataToSave.serverData.textureInterstitialNames = separateListOfStringsWithComma( jsonData["textureInterstitialNames"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "textureBannerNames")) {
				return;
			}
			dataToSave.serverData.textureBannerNames = separateListOfStringsWithComma( jsonData["textureBannerNames"].ToString());
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "scenesInterstitialAvailable")) {
				return;
			}
			dataToSave.serverData.scenesInterstitialAvailable = separateListOfStringsWithComma( jsonData["scenesInterstitialAvailable"].ToString());
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "scenesBannerAvailable")) {
				return;
			}
			dataToSave.serverData.scenesBannerAvailable = separateListOfStringsWithComma( jsonData["scenesBannerAvailable"].ToString());
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "showFreeUsers")) {
				return;
			}
			dataToSave.serverData.showFreeUsers = int.Parse(jsonData["showFreeUsers"].ToString()) ==1;
			
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "showPaidUsers")) {
				return;
			}
			dataToSave.serverData.showPaidUsers = int.Parse(jsonData["showPaidUsers"].ToString()) ==1;
			
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "targetUrlIOS")) {
				return;
			}
			dataToSave.serverData.targetUrlIOS = jsonData["targetUrlIOS"].ToString();
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "targetUrlAndroid")) {
				return;
			}
			dataToSave.serverData.targetUrlAndroid = jsonData["targetUrlAndroid"].ToString();
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "timeFromAppLaunch")) {
				return;
			}
			dataToSave.serverData.timeFromAppLaunch = float.Parse( jsonData["timeFromAppLaunch"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "timeBetweenDisplays")) {
				return;
			}
			dataToSave.serverData.timeBetweenDisplays = float.Parse( jsonData["timeBetweenDisplays"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "timeFromAppLaunchBanner")) {
				return;
			}
			dataToSave.serverData.timeFromAppLaunchBanner = float.Parse( jsonData["timeFromAppLaunchBanner"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "timeBetweenDisplaysBanner")) {
				return;
			}
			dataToSave.serverData.timeBetweenDisplaysBanner = float.Parse( jsonData["timeBetweenDisplaysBanner"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "saveTimeAsInterstitial")) {
				return;
			}
			dataToSave.serverData.saveTimeAsInterstitial = int.Parse( jsonData["saveTimeAsInterstitial"].ToString() )==1;
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "timeFromInterstitial")) {
				return;
			}
			dataToSave.serverData.timeFromInterstitial = float.Parse( jsonData["timeFromInterstitial"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "maxDisplayCountInterstitial")) {
				return;
			}
			dataToSave.serverData.maxDisplayCountInterstitial = int.Parse( jsonData["maxDisplayCountInterstitial"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "maxDisplayCountBanner")) {
				return;
			}
			dataToSave.serverData.maxDisplayCountBanner = int.Parse( jsonData["maxDisplayCountBanner"].ToString() );
			if( !BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "maxClickedCountBanner")) {
				return;
			}
			dataToSave.serverData.maxClickedCountBanner = int.Parse( jsonData["maxClickedCountBanner"].ToString() );
			Debug.Log("<color='lime'>try get conditions</color>");
			// Without a "conditions" key a new campaign is never added to inHouseAds, so the
			// processAdData call below gets -1 and does nothing.
			if( BrainCloudJsonHelper.tDictionaryContainsKey(jsonDictionary, "conditions")) {
				dataToSave.serverData.conditions = getConditionsFromConditionsList(jsonData["conditions"]); Debug.Log("<color='lime'>get conditions</color>");

				// A known ID keeps its list slot and processed data, and only its server data is
				// replaced; an unknown ID is appended.
				if( inHouseAds!=null && (foundIndex >= 0) && inHouseAds.Count >= foundIndex+1) { //if empty, or on this index nothing, not enought indeces
					inHouseAds[foundIndex].serverData = dataToSave.serverData;
				} else {
					if(inHouseAds==null) {
						inHouseAds = new List<InHouseAdData>();
					}
					inHouseAds.Add(dataToSave);
				}
			}
			
		 	// Looked up again by ID because a new campaign's index is only known after the Add
		 	// above.
		 	processAdData(getAdDataIndexFromId(dataToSave.serverData.ID) );
	}
		
		/// <summary>
		/// A campaign stays out when this player is not one it is for (free or paid), when its
		/// target game was already clicked at this priority or higher, or when the play time and
		/// the time since the last purchase are out of its conditions (a bound of 0 is none);
		/// otherwise its pictures are found or fetched.
		/// </summary>
		private void processAdData(int dataIndex) { Debug.Log("ihad--InHouseAdController--processAdData 1: ");
			// Guards against an ID that getAdDataIndexFromId could not find.
			if(dataIndex < 0) {
				return;
			}
			InHouseAdData ad = inHouseAds[dataIndex];
			InHouseAdData.InHouseAdServerData rules = ad.serverData;
			// A player with ads turned off in PrefsKeysMain counts as paid.
			bool paid = !PrefsKeysMain.getAdsEnabled();
			float played = PrefsKeysMain.getTotalTimePlayed();
			// Time since the last purchase, in played time: with 500 played and the purchase at
			// 200, this is 300.
			float sinceInapp = played - PrefsKeysMain.getLastInappGameplayTime();
			InHouseAdData.InHouseAdCondition c = rules.conditions;
			// With no purchases the since-purchase bounds are skipped. For example, with gameplay
			// bounds of min 60 and max 0, play time 30 fails and play time 90 passes.
			bool allowed = (paid ? rules.showPaidUsers : rules.showFreeUsers)
				&& PrefsKeysInHouseAds.getHighestPriorityClicked(rules.targetGameName) > rules.priority
				&& played >= c.minTimeGameplay && (c.maxTimeGameplay <= 0 || played < c.maxTimeGameplay)
				&& (PrefsKeysMain.getInapsBought() == 0 || (sinceInapp >= c.minTimeSinceLastInapp && (c.maxTimeSinceLastInapp <= 0 || sinceInapp < c.maxTimeSinceLastInapp)));
			if(!allowed) {
				// Takes the campaign out of both queues, so a recheck can remove a campaign that
				// was showable before.
				desactivateAd(rules.ID);
				return;
			}
			// Display counts and the last picture indexes come from PrefsKeysInHouseAds, where
			// saveAdShown records each display. Caps and picture rotation therefore continue from
			// those stored values.
			ad.processedData.displayCountInterstitial = PrefsKeysInHouseAds.getAdDisplayedCnt(rules.ID, true);
			ad.processedData.displayCountBanner = PrefsKeysInHouseAds.getAdDisplayedCnt(rules.ID, false);
			ad.processedData.lastDisplayedInterstitialIndex = PrefsKeysInHouseAds.getLastShownIndex(rules.ID, true);
			ad.processedData.lastDisplayedBannerIndex = PrefsKeysInHouseAds.getLastShownIndex(rules.ID, false);
			locateOrDownloadGraphics(dataIndex);
		}
		
		private void locateOrDownloadGraphics(int dataIndex) { Debug.Log("ihad--InHouseAdController--locateOrDownloadGraphics");
			// Resets the loaded flags and active paths, so a recheck builds them again from the
			// current picture names.
			InHouseAdData ad = inHouseAds[dataIndex];
			ad.processedData.allGraphicsLoadedInterstitial = false;
			ad.processedData.allGraphicsLoadedBanner = false;
			ad.processedData.textureInterstitialActivePaths.Clear();
			ad.processedData.textureBannerActivePaths.Clear();
			// Copies, so removing settled names does not change the server lists.
			ad.processedData.textureInterstitialNamesToDownload = new List<string>(ad.serverData.textureInterstitialNames);
			ad.processedData.texturesBannerNamesToDownload = new List<string>(ad.serverData.textureBannerNames);
			foreach(string name in ad.serverData.textureInterstitialNames) {
				fetchPicture(dataIndex, true, name);
			}
			foreach(string name in ad.serverData.textureBannerNames) {
				fetchPicture(dataIndex, false, name);
			}
			// Covers campaigns with no pictures of a kind, or whose downloads are still pending;
			// in those cases the per-picture calls may not have settled both kinds.
			checkIfAllGraphicsReady(dataIndex);
		}
		
		private void fetchPicture(int dataIndex, bool isInterstitial, string name) {
			// Pictures already in persistentDataPath settle at once. The others download in a
			// coroutine and settle in downloadImg.
			if(checkIfPictureExists(name)) {
				saveTextureAsReady(dataIndex, isInterstitial, name);
			} else {
				AnalyticsController.reportInHouseAdLoadGraphicsAttempt(inHouseAds[dataIndex].serverData.ID, name);
				StartCoroutine(downloadImg(inHouseAds[dataIndex].serverData.texturesBaseUrl, name, dataIndex, isInterstitial));
			}
		}
		
		private void saveTextureAsReady(int dataIndex, bool isInterstitial, string pictureName) { Debug.Log("ihad--InHouseAdController--saveTextureAsReady");
			InHouseAdData.InHouseAdProcessedData done = inHouseAds[dataIndex].processedData;
			(isInterstitial ? done.textureInterstitialNamesToDownload : done.texturesBannerNamesToDownload).Remove(pictureName);
			(isInterstitial ? done.textureInterstitialActivePaths : done.textureBannerActivePaths).Add(Application.persistentDataPath + "/" + pictureName);
			checkIfAllGraphicsReady(dataIndex);
		}
		
		/// <summary>A picture that could not be had is left out; the campaign shows with the others.</summary>
		private void saveTextureAsError(int dataIndex, bool isInterstitial, string pictureName) {Debug.Log("ihad--InHouseAdController--saveTextureAsError");
			InHouseAdData.InHouseAdProcessedData done = inHouseAds[dataIndex].processedData;
			(isInterstitial ? done.textureInterstitialNamesToDownload : done.texturesBannerNamesToDownload).Remove(pictureName);
			checkIfAllGraphicsReady(dataIndex);
		}
		
		/// <summary>Once no picture of a kind is still awaited, the kind with pictures joins its queue.</summary>
		private void checkIfAllGraphicsReady(int dataIndex) { Debug.Log("ihad--InHouseAdController--checkIfAllGraphicsReady");
			InHouseAdData ad = inHouseAds[dataIndex];
			InHouseAdData.InHouseAdProcessedData done = ad.processedData;
			// The loaded flag stops a kind from being queued twice within one load cycle, because
			// this runs after every settled picture.
			if(!done.allGraphicsLoadedInterstitial && done.textureInterstitialNamesToDownload.Count == 0) {
				done.allGraphicsLoadedInterstitial = true;
				// A kind joins its queue only if it has at least one usable picture and is under
				// its display cap (0 = no cap); for example 2 shown with a cap of 2 stays out.
				done.isInterstitialActive = done.textureInterstitialActivePaths.Count > 0
					&& (ad.serverData.maxDisplayCountInterstitial == 0 || done.displayCountInterstitial < ad.serverData.maxDisplayCountInterstitial);
				if(done.isInterstitialActive) {
					addActiveCampaign(true, ad.serverData.ID);
				}
			}
			if(!done.allGraphicsLoadedBanner && done.texturesBannerNamesToDownload.Count == 0) {
				done.allGraphicsLoadedBanner = true;
				done.isBannerActive = done.textureBannerActivePaths.Count > 0
					&& (ad.serverData.maxDisplayCountBanner == 0 || done.displayCountBanner < ad.serverData.maxDisplayCountBanner);
				if(done.isBannerActive) {
					addActiveCampaign(false, ad.serverData.ID);
				}
			}
			// isActive follows the two kinds, but a kind that was queued before and is now
			// inactive is not removed from its queue here.
			done.isActive = done.isInterstitialActive || done.isBannerActive;
			recheckTimingConditions();
		}
		
		/// <summary>Queues a campaign behind those of higher or equal priority (a smaller number), or at the end.</summary>
		private void addActiveCampaign(bool isInterstitial, string id, bool placeOnEnd=false) {
			// Removing first keeps an ID in the queue at most once; only the queue of the given
			// kind is touched.
			removeAdFromCue(id, isInterstitial, !isInterstitial);
			// Example: with queue priorities [1, 5, 10], a new campaign with priority 5 finds
			// index 1 (the last entry of priority ≤ 5) and goes in at 2, giving [1, 5, 5, 10].
			// int.MaxValue makes AddObjectAtIndex append.
			int at = placeOnEnd ? int.MaxValue : getLastAdIndexWithHigherPriority(getAdDataFromId(id).serverData.priority, isInterstitial) + 1;
			if(isInterstitial) {
				activeInHouseAdsInterstitials = AddObjectAtIndex(activeInHouseAdsInterstitials, id, at);
			} else {
				activeInHouseAdsBanners = AddObjectAtIndex(activeInHouseAdsBanners, id, at);
			}
		}
		
		/// <summary>
		/// The first campaign of each queue sets when the next ad of its kind may come: its time
		/// from the launch, and its time between displays after the last one; an interstitial also
		/// waits timeFromInterstitial after a banner that did not count as one.
		/// </summary>
		private void recheckTimingConditions() {
			nextInterstitialDisplayPossibleTime = 9999999f;
			nextBannerDisplayPossibleTime = 9999999f;
			if(activeInHouseAdsInterstitials.Count > 0) {
				InHouseAdData.InHouseAdServerData first = getAdDataFromId(activeInHouseAdsInterstitials[0]).serverData;
				float next = first.timeFromAppLaunch;
				// timeLastAdShownInterstitial can be above zero with no interstitial shown yet,
				// when a banner was counted as one through saveTimeAsInterstitial.
				if(interstitialShownCountThisLaunch > 0 || timeLastAdShownInterstitial > 0) {
					// Example: timeFromAppLaunch 30, last interstitial at 100 and
					// timeBetweenDisplays 60 gives max(30, 160) = 160.
					next = Mathf.Max(next, timeLastAdShownInterstitial + first.timeBetweenDisplays);
				}
				// The saveTimeAsInterstitial flag read here belongs to the first interstitial
				// campaign, not to the banner that was shown.
				if(bannerShownCountThisLaunch > 0 && !first.saveTimeAsInterstitial) {
					next = Mathf.Max(next, timeLastAdShownBanner + first.timeFromInterstitial);
				}
				nextInterstitialDisplayPossibleTime = next;
			}
			if(activeInHouseAdsBanners.Count > 0) {
				InHouseAdData.InHouseAdServerData first = getAdDataFromId(activeInHouseAdsBanners[0]).serverData;
				float next = first.timeFromAppLaunchBanner;
				if(bannerShownCountThisLaunch > 0) {
					next = Mathf.Max(next, timeLastAdShownBanner + first.timeBetweenDisplaysBanner);
				}
				nextBannerDisplayPossibleTime = next;
			}
		}
		
		/// <summary>
		/// Returns the last queue index whose priority number is ≤ the given one, or -1 when the
		/// queue is empty or all entries have a larger number, which puts the new entry at the
		/// front. Every ID in the queue must also be in inHouseAds, or the lookup indexes with -1.
		/// </summary>
		private int getLastAdIndexWithHigherPriority(int priority, bool isInterstitial) {
			if(isInterstitial) {
				if(activeInHouseAdsInterstitials.Count==0) {
					return -1; //none
				}
				for(int index = activeInHouseAdsInterstitials.Count-1; index>=0;index--) {//checking from end of list
					if(inHouseAds[ getAdDataIndexFromId(activeInHouseAdsInterstitials[index])].serverData.priority <= priority) {
						return index;
					}
				}
				return -1; //default
			} else {
				if(activeInHouseAdsBanners.Count==0) {
					return -1; //none
				}
				for(int index = activeInHouseAdsBanners.Count-1; index>=0;index--) {//checking from end of list
					if(inHouseAds[ getAdDataIndexFromId(activeInHouseAdsBanners[index])].serverData.priority <= priority) {
						return index;
					}
				}
				return -1; //default
			}
		}

		/// <summary>
		/// Example: ["a","b"] with "x" at 1 gives ["a","x","b"]. An index at or past the end
		/// appends to the same list, while an earlier index builds and returns a new list, so
		/// callers must store the result.
		/// </summary>
		private List<string> AddObjectAtIndex(List<string> objList, string obj, int index) {
			if(objList==null) {
				objList = new List<string>();
			}
			if(index >= objList.Count) {//exceeding capacity of the list
				objList.Add(obj);
				return objList;
			}
			
			List<string> tempOutputList = new List<string>();
			
			for(int i = 0; i< index;i++) {
				tempOutputList.Add(objList[i]);
			}
			//in the loop below we skip one to insert objest
			tempOutputList.Add(obj);
			for(int i = index;i < objList.Count;i++) {
				tempOutputList.Add(objList[i]);
			}
			
			return tempOutputList;
		}
		
		/// <summary>
		/// Inserts right after the first match of behindObject, or at the front when there is none.
		/// </summary>
		private List<string> PutObjectBehind(List<string> objList, string behindObject, string newObject) {
			for (int k = 0; k < objList.Count; k++) {
				if(objList[k] == behindObject) {
					objList = AddObjectAtIndex(objList,newObject,k+1);
					return objList;
				}
			}
			objList = AddObjectAtIndex(objList,newObject,0); //if not found, place highest possible
			return objList;
		}
		
		private void disableIOSBackupFlag(string path) {
		}

		IEnumerator downloadImg(string url, string pictureName, int dataIndex, bool isInterstitial) {
			// The picture name is added straight onto the base URL, so texturesBaseUrl must end
			// with its own separator.
			WWW www = new WWW(url+pictureName);
			while (!www.isDone) {
				
				yield return null;
			}
			string path = Application.persistentDataPath + "/"+pictureName;
			// The target is checked before writing. A name that resolves outside
			// persistentDataPath, such as one with "../", is handled like a failed download.
			if(www.error!=null || !isPathInsideDataPath(path)) {
				saveTextureAsError(dataIndex,isInterstitial,pictureName);
				AnalyticsController.reportInHouseAdLoadGraphicsFailure(inHouseAds[dataIndex].serverData.ID, pictureName);
			} else {
				File.WriteAllBytes(path, www.bytes);
				disableIOSBackupFlag(path);
				saveTextureAsReady(dataIndex,isInterstitial,pictureName);
				AnalyticsController.reportInHouseAdLoadGraphicsSuccess(inHouseAds[dataIndex].serverData.ID, pictureName);
			}
		}
		
        public static Texture2D  LoadImage(string filePath) {    
					
			Texture2D Tex2D = null;
			// Returns null for a missing file. Texture2D.LoadImage replaces the 2x2 placeholder
			// size with the picture's own size.
			if (File.Exists(filePath)) {
				byte[] FileData = File.ReadAllBytes(filePath);
				
				Tex2D = new Texture2D(2, 2, TextureFormat.ARGB32,false);           
				Tex2D.LoadImage(FileData);
				     
    		}
    		return Tex2D; 
		}
		
		public bool checkIfPictureExists(string pictureName) {
			// checkIfPictureExists applies the same folder check as downloadImg, so a name that
			// escapes the folder is never taken as present and goes on to download, where it fails
			// that check.
			string path = Application.persistentDataPath + "/"+pictureName;
			return isPathInsideDataPath(path) && System.IO.File.Exists(path);
		}
		
		private static bool isPathInsideDataPath(string path) {
			// The trailing separator makes a sibling folder whose name only starts with the data
			// folder name fail the StartsWith test.
			string basePath = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
		}
		
		/// <summary>
		/// The ID must be in inHouseAds; an unknown ID gives index -1 here.
		/// </summary>
		private void desactivateAd(string id) {
			int at = getAdDataIndexFromId(id);
			inHouseAds[at].processedData.isActive = false;
				
			inHouseAds[at].processedData.isBannerActive = false;
			inHouseAds[at].processedData.isInterstitialActive = false;
			removeAdFromCue(id,true,true);
		}
		
		/// <summary>
		/// Either queue or both can be cleared. List.Remove drops only the first match, which is
		/// enough because addActiveCampaign keeps IDs unique.
		/// </summary>
		private void removeAdFromCue(string id, bool interstitial, bool banner) {
			if(interstitial) {
				if(activeInHouseAdsInterstitials != null && activeInHouseAdsInterstitials.Contains(id)) {
					activeInHouseAdsInterstitials.Remove(id);
				}
			}
			if(banner) {
				if(activeInHouseAdsBanners != null && activeInHouseAdsBanners.Contains(id)) {
					activeInHouseAdsBanners.Remove(id);
				}
			}
		}
		
		//there are 3 types of conditions, minimum respond times
		//<,> and ranges (maximum times, to set time when the ad will stop being shown to users)
		private InHouseAdData.InHouseAdCondition getConditionsFromConditionsList(JsonData conditions) {
			InHouseAdData.InHouseAdCondition newConditions = new InHouseAdData.InHouseAdCondition();

			string gamePlayTime = conditions["timeGameplay"].ToString();
			string timeSinceLastInapp = conditions["timeSinceLastInapp"].ToString();

			Debug.Log("<color='lime'>" + gamePlayTime + "</color>");

			if (gamePlayTime.Contains(">"))
			{
				Debug.Log("<color='lime'>CONTAINS</color>"+gamePlayTime.Length);
				gamePlayTime = gamePlayTime.Replace(">", string.Empty);
				float outFloatTimeGameplay = 0.0f;

				Debug.Log("<color='lime'>CONTAINS</color>" + gamePlayTime.Length);

				if (float.TryParse(gamePlayTime, out outFloatTimeGameplay))
				{
					Debug.Log("<color='lime'>PARSE SUCCESS</color>");
					if (outFloatTimeGameplay < 0)
					{
						outFloatTimeGameplay = 0.0f;
					}
					newConditions.minTimeGameplay = outFloatTimeGameplay;
				}
			}
			else if (gamePlayTime.Contains("<"))
			{
				gamePlayTime = gamePlayTime.Replace("<", string.Empty);
				float outFloatTimeGameplay = 0.0f;
				if (float.TryParse(gamePlayTime, out outFloatTimeGameplay))
				{
					if (outFloatTimeGameplay < 0)
					{
						outFloatTimeGameplay = 0;
					}
					newConditions.maxTimeGameplay = outFloatTimeGameplay;
				}
			}

			if (timeSinceLastInapp.Contains(">"))
			{
				timeSinceLastInapp = timeSinceLastInapp.Replace(">", string.Empty);
				float outFloatGameplayTimelastBuy = 0.0f;

				if (float.TryParse(timeSinceLastInapp, out outFloatGameplayTimelastBuy))
				{
					if (outFloatGameplayTimelastBuy < 0)
					{
						outFloatGameplayTimelastBuy = 0;
					}
					newConditions.minTimeSinceLastInapp = outFloatGameplayTimelastBuy;
				}
			}
			else if (timeSinceLastInapp.Contains("<"))
			{
				timeSinceLastInapp = timeSinceLastInapp.Replace("<", string.Empty);
				float outFloatGameplayTimelastBuy = 0.0f;
				if (float.TryParse(timeSinceLastInapp, out outFloatGameplayTimelastBuy))
				{
					if (outFloatGameplayTimelastBuy < 0)
					{
						outFloatGameplayTimelastBuy = 0.0f;
					}
					newConditions.maxTimeSinceLastInapp = outFloatGameplayTimelastBuy;
				}
			}

			return newConditions;
		}
		
		/// <summary>
		/// Empty pieces are dropped and spaces are kept: "a.png,,b.png" gives ["a.png","b.png"],
		/// and an empty string gives an empty list.
		/// </summary>
		private List<string> separateListOfStringsWithComma(string inputData) {
			string[] split = inputData.Split(new char[] { ',' });
			List<string> outlist= new List<string>();
			
			if(split!=null && split.Length > 0) {
				for(int s = 0; s< split.Length; s++) {
					if(split[s].Length > 0) {
						outlist.Add(split[s]);
					}
				}
			}
			
			return outlist;
		}
		
		/// <summary>Ads shown in the scene before close; some scenes read the campaigns again, and a check follows shortly.</summary>
		private void OnLevelWasLoaded() {
			timeLastLevelLoaded = Time.realtimeSinceStartup;
			if(isDisplayingInterstitial) {
				InfoFeedback.Instance.hideInHouseAd_Interstitial();
			}
			closeBanner();
			if(levelNamesWhenRecheckAdData.Contains(Application.loadedLevelName)) {
				recheckAllData();
			}
			if(checkAdOnLevelLoaded) {
				nextAdCheckTime = Time.realtimeSinceStartup + showBannerOnLeveloadedDelay;
			}
		}
		
		private void OnApplicationPause( bool pause) {
			// Runs on resume only, still limited by timeBetweenDataChecks.
			if(!pause) {
				recheckAllData();
			}
		}
		
		/// <summary>After a purchase no campaign shows, and what shows closes.</summary>
		public void disableAllAds() {
			foreach(InHouseAdData ad in inHouseAds) {
				desactivateAd(ad.serverData.ID);
			}
			if(isDisplayingInterstitial) {
				InfoFeedback.Instance.hideInHouseAd_Interstitial();
			}
			closeBanner();
		}
		
	}//end of class

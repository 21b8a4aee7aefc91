using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InHouseAdData {

        //this code serves for mapping inHouseAd object with JSON object from server so its in the format to be able to be downloaded and processed locally

        public InHouseAdServerData serverData;
        public InHouseAdProcessedData processedData;


        [System.Serializable]
        public class InHouseAdServerData {

                public string targetGameName; //may cancel this, but good for debugging, this allows us to select games wth certain ad, still the info is needed for popup at this ad
                public string ID; //this is how we select active ads
				/// <summary>
				/// Used by getLastAdIndexWithHigherPriority to place campaigns in the active
				/// queues, compared with &lt;=.
				/// </summary>
				public int priority = 1000; //ads popup depending on priority popup security
				/// <summary>
				/// Stored as true only when the server sends exactly 1.
				/// </summary>
				public bool allowMixingInterstitialWithLowerPriority;//if we can play more ads together, for example banner with interstitials
				public bool allowMixingBannerWithLowerPriority;//puting false stops mixing of play with other adds

                public string texturesBaseUrl; //the main url, textures are loaded from this main url+ textures names
		
                /// <summary>
                /// Each name is appended to texturesBaseUrl to form the download URL, and the same
                /// name becomes the local file name in the data folder.
                /// </summary>
                public List<string> textureInterstitialNames; //this are the names of interstitials that the game will fetch and then just crop randomly when it is opened
                public List<string> textureBannerNames; //if empty banner ads we cannot play banner
				/// <summary>
				/// Parsed from a comma list with empty items dropped, so an empty string from the
				/// server gives an empty list.
				/// </summary>
				public List<string> scenesInterstitialAvailable; //which scenes are allowed to acept interstitial ads, list empty = all scenes allowed
				public List<string> scenesBannerAvailable;//same as for interstitial- empty=all allowed to show
		
                public bool showFreeUsers; //defines if free users are suitable for this ad
                public bool showPaidUsers; //defines if paid users are suitable for this ad
		
                public string targetUrlIOS; //url of the ad lead app ios
                public string targetUrlAndroid;//url of the ad lead app android
		
				public float timeFromAppLaunch; //time after which we can show ad
                public float timeBetweenDisplays; //time between 2 different interstitial ad images should be showen ?from one instanse (modal) or impression of ads
				
				public float timeFromAppLaunchBanner; //time after which we can show ad
                public float timeBetweenDisplaysBanner; //time between 2 different interstitial ad images should be showen ?from one instanse (modal) or impression of ads

				public bool saveTimeAsInterstitial; //this defines after interstitial ad if we will save time as interstitial and/or banner
				public float timeFromInterstitial;//in the cases when we don't want to save banner ad as interstitial, we save it as banner and interstitial has set there own wait time

				public int maxDisplayCountInterstitial; //max number of imppression of this add per one app launch, when 0 no restriction
				public int maxDisplayCountBanner; //max number of imppression of banner per one app launch, when 0 no restriction
				public int maxClickedCountBanner; //max ctr, after which we will not pop up interstitial ad after banner click
				/// <summary>
				/// Left null when the server omits "conditions", but such a campaign is never
				/// stored in the active list.
				/// </summary>
				public InHouseAdCondition conditions; //extra conditions, getting by default wait time and CTR, game time playing
        }

        //new class which defines the conditions on which the add could be shown to the user
		//THIS ARE 3 TYPES CURRENTLY GAME TIME< x, y <GAME TIME, TIME SINCE BUY LAST TIME< x, y< TIME SINCE BUY LAST TIME
		[System.Serializable]
        public class InHouseAdCondition {
			//for gameplay time we have > , < , for last gameplay time we have ">", "<"
			public float minTimeGameplay;
			public float maxTimeGameplay;

			public float minTimeSinceLastInapp;
			public float maxTimeSinceLastInapp;


			public InHouseAdCondition() {
				
				minTimeGameplay = 0.0f;
				maxTimeGameplay = 0.0f;
				maxTimeSinceLastInapp = 0.0f;
				minTimeSinceLastInapp = 0.0f;
			}
        }

        [System.Serializable]
        public class InHouseAdProcessedData {
			
			public bool isActive;
			public bool isInterstitialActive;
			public bool isBannerActive;
			
			public bool allGraphicsLoadedInterstitial;
			public bool allGraphicsLoadedBanner;
			
			/// <summary>
			/// Starts as an empty list; getTexturePath returns "error" for an empty list, and the
			/// display index must stay below Count.
			/// </summary>
			public List<string> textureInterstitialActivePaths;
			public List<string> textureBannerActivePaths;
				
			public List<string> textureInterstitialNamesToDownload;
			public List<string> texturesBannerNamesToDownload;
			//used for displaying statistics
			public int lastDisplayedInterstitialIndex; //last image displayed so next time we can select other if multiple exist
			public int lastDisplayedBannerIndex;
			public float lastDisplayTime;
			public int displayCountBanner;
			public int displayCountInterstitial;
			
			//count of clikcs
			public int clickedCountInterstitial;
			public int clickedCountBanner;
			
			/// <summary>
			/// Every list starts empty and never null, so code that runs before the downloads
			/// finish can read Count safely.
			/// </summary>
			public InHouseAdProcessedData() {
				isActive = false;		
				isInterstitialActive = false;
				isBannerActive = false;
				
				allGraphicsLoadedInterstitial = false;
				allGraphicsLoadedBanner = false;
			
				textureInterstitialActivePaths = new List<string>();
				textureBannerActivePaths = new List<string>();
			
				textureInterstitialNamesToDownload = new List<string>();
				texturesBannerNamesToDownload = new List<string>();
			
            	lastDisplayedInterstitialIndex = -1; 
            	lastDisplayedBannerIndex = -1;
            	lastDisplayTime = 0;
            	displayCountInterstitial = 0;
            	displayCountBanner = 0;
            	
            	clickedCountInterstitial = 0;
            	clickedCountBanner = 0;

			}
		}
}

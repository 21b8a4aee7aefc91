/*
 * Chooses where the in-house banner is anchored for a given scene, and holds the name of an active
 * special event that can override that choice. Instance creates the singleton on first access by
 * finding an existing component or building a new GameObject, and keeps it across scene loads. The
 * lookup matches a name against the inspector list. enableSpecialEvent stores the event and asks
 * InHouseAdController to re-check whether an ad should show, while disableSpecialEvent only clears
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class InHouseAdDisplaySettings : MonoBehaviour
{
	private static InHouseAdDisplaySettings instance;
	public List<BannerDisplayParams> bannerDisplaySettings;
	public BannerAnchor defaultBannerAnchor = BannerAnchor.BottomLeft; 
	/// <summary>
	/// Empty means no event is active, and the lookup then uses the scene name as passed.
	/// </summary>
	public string currentSpecialEvent = string.Empty;



	public static InHouseAdDisplaySettings Instance{
		get {
			if (instance == null) {			
				instance = FindObjectOfType<InHouseAdDisplaySettings>();
				if (instance == null)
				{				
					GameObject gameObject = new GameObject("InHouseAdDisplaySettings");
					instance = gameObject.AddComponent<InHouseAdDisplaySettings>();
				}
				if(instance != null) {
					DontDestroyOnLoad(instance.gameObject);
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// For example, with event "Halloween" active and scene "Menu", the entry for "Halloween" is
	/// searched and "Menu" is ignored. The first matching entry wins, and with no match
	/// defaultBannerAnchor is returned.
	/// </summary>
	public BannerAnchor getBannerAnchorForSceneOrOverrideWithEvent(string scene)
	{
		BannerAnchor returnedAnchor = defaultBannerAnchor;

		// A null or empty list returns the default before any event override is applied.
		if (bannerDisplaySettings == null || bannerDisplaySettings.Count < 1) {
			return returnedAnchor;
		}

		if (currentSpecialEvent != string.Empty) {
			scene = currentSpecialEvent;
		}
		for(int i = 0; i < bannerDisplaySettings.Count; i++){
			if(scene == bannerDisplaySettings[i].SceneOrEvent){
				return bannerDisplaySettings[i].bannerAnchor;
			}
		}
		return returnedAnchor;
	}

	public void enableSpecialEvent(string eventName)
	{
		currentSpecialEvent = eventName;
		InHouseAdController.Instance.checkIfShouldShowAd ();
	}
	public void disableSpecialEvent()
	{
		currentSpecialEvent = string.Empty;
	}
	public string CurrentSpecialEvent{
		get{ return currentSpecialEvent;}
	}

	[System.Serializable]
	public class BannerDisplayParams
	{
		public string SceneOrEvent = string.Empty;
		public BannerAnchor bannerAnchor;
	}
}

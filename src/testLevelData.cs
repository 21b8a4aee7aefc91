/*
 * Test setup at Awake. With useTestData it loads level prefs, initializes ads, and writes the
 * inspector's cat and accessory choices when no LoadingController exists. Then it either loads the
 * given level itself or marks that level as active and hides the loading panel.
 */
using UnityEngine;

public class testLevelData : MonoBehaviour {

	public bool useTestData;

	public bool useTestLevelLoading;
	public int selectedCat;

	/// <summary>
	/// -1 is the default for these three slots, unlike selectedCat, which defaults to 0.
	/// </summary>
	public int selectedHat = -1;
	public int selectedCollar = -1;
	public int selectedGlasses = -1;

	public LevelParams thisLevelParams;
	public bool timeChallenge;

	void Awake () {
		if ( useTestData ) {
			Levels.Instance.loadDataFromPrefs ();

			// actual laoding scene already set data
			if ( LoadingController.Instance == null ) {
				PrefsKeys.setSelectedStuff ( PrefsKeys.StuffType.Character, selectedCat );

				PrefsKeys.setSelectedStuff ( PrefsKeys.StuffType.Hat,  selectedHat );
				PrefsKeys.setSelectedStuff ( PrefsKeys.StuffType.Collar, selectedCollar );
				PrefsKeys.setSelectedStuff ( PrefsKeys.StuffType.Glasses, selectedGlasses );
			}

			AdvancedAds.Instance.Init ();
		}

		if ( useTestLevelLoading ) {

			// The level is loaded here only when no LoadingController instance exists.
			if ( LoadingController.Instance == null ) {
			    Levels.Instance.loadLevel ( thisLevelParams, true, timeChallenge );
			    PrefsKeys.setTimeChallengeActive( timeChallenge );
			}

		} else {
			
			Levels.Instance.activeLevelIndex = Levels.Instance.getLevelIndex ( thisLevelParams );

			Levels.Instance.isLevelActive = true;

			GameObject loadingPanel = GameObject.Find ( "LoadingPanel" );
			if ( loadingPanel != null ) {
				loadingPanel.SetActive ( false );
			}

		}

	}
}

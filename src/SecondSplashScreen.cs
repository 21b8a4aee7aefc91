/*
 * Runs the startup sequence. It sets the loading label text, initializes prefs, loads level data
 * from prefs, starts the stats counter and adopts the system language if it is a known one. On
 * first launch it records the first version and enables every analytics category. Otherwise,
 * installs whose last version is below 1120 get their stored level play and time-challenge counts
 * reported. Finally it swaps some languages to English and loads the backend connector scene.
 */
using UnityEngine;

public class SecondSplashScreen : MonoBehaviour {

	public PrefsInitializer initializer;

	void Start () 
	{
		Debug.Log ( "lordetec--SecondSplashScreen--Start:" + this.transform.childCount );
		
		Chinesization();

		// Runs before level data is read from prefs and before the first-launch and version checks
		// below.
		initializer.initializeAll ();
		
		Levels.Instance.loadDataFromPrefs ();
		GeneralStatsCounter.Instance.StartStatsCounter ();

		//匹配语言
		for( int i = 0; i < Localization.knownLanguages.Length ; i++ )
		{
			// The comparison uses the enum name, so SystemLanguage.French matches "French". With
			// no match, the language stays as it was.
			if( Localization.knownLanguages[i] == Application.systemLanguage.ToString() )
			{
				Localization.language = Application.systemLanguage.ToString();
			}
		}

		//这是分析部分
		if ( PrefsKeysMain.getFirstLaunch () ) {	

			PrefsKeysMain.setFirstVersion ( PrefsKeysMain.getCurrentVersion ( -1 ) );
			
			AnalyticsController.enableGameflowReporting ( true );
			AnalyticsController.enableSceneReporting ( true );
			AnalyticsController.enableBehaviourReporting ( true );
			AnalyticsController.enableSocialReporting ( true );
			AnalyticsController.enableStarsReporting ( true );

			bool shouldReportLevelsPlayed = false;

			AnalyticsController.enableReporting ( true, true, false, true, shouldReportLevelsPlayed, true );

		} else {

			// An existing install with no recorded first version gets -1 stored instead of 0.
			if ( PrefsKeysMain.getFirstVersion () == 0 ) {
				PrefsKeysMain.setFirstVersion ( -1 );
			}

			if ( PrefsKeysMain.getLastVersion () < 1120 ) {

				int levelsCount = Levels.Instance.levels.Count;

				AnalyticsController.enableReporting ( false, true, false, false, false, false );

				if ( levelsCount > 0 ) {

					for ( int i = 0; i < levelsCount; ++i ) {
						string levelStringID = Levels.Instance.levels[i].levelParams.makeString ();
						LevelPrefs levelPrefs = Levels.Instance.levels[i].levelPrefs;

						// Only levels played at least once are reported, and finished challenges
						// are reported only when some were started.
						if ( levelPrefs.timesPlayed > 0 ) {
							AnalyticsController.reportLevelLaunched ( levelStringID, levelPrefs.timesPlayed );

							if ( levelPrefs.timeChallengesStarted > 0 ) {
								AnalyticsController.reportTimeChallenge ( levelStringID, false, levelPrefs.timeChallengesStarted );

								if ( levelPrefs.timeChallengesFinished > 0 ) {
									AnalyticsController.reportTimeChallenge ( levelStringID, true, levelPrefs.timeChallengesFinished  );
								}
							}

						}
					}

				}
			}

		}

		GeneralStatsCounter.Instance.enableAnalytics ( true );

		string iosVersion = SystemInfo.operatingSystem;
		// The two characters after "API-" are parsed as a number, so "API-23" gives 23. Any value
		// of 21 or above switches Japanese, Chinese and Korean to English.
		int index = iosVersion.IndexOf("API-");
		if (index >= 0 && !iosVersion.Contains("Mac OS")&&!iosVersion.Contains("Windows")) {
			if (int.Parse(iosVersion.Substring(index+4, 2).ToString())>=21) {
				if (Localization.language == "Japanese" || Localization.language == "Chinese" || Localization.language == "Korean")
				{
					Localization.language = "English";
				}
			}
		}

		//如果当前语言为波兰语，设为英语
		if ( Localization.language == "Polish" )
		{
			Localization.language = "English";
		}

		Application.LoadLevel ( SceneManager.backendConnector );
	}

    void Chinesization()
    {
        //汉化loading页面
        if (GameObject.Find("Panel/Label"))
        {
            GameObject.Find("Panel/Label").GetComponent<UILabel>().text = "加载中…";
        }
    }

}

/*
 * Decides when to ask the player for a rating and records each ask and a yes answer, using counts
 * stored through PrefsKeysMain. Call shouldAskForRater first, saveRaterDisplayed once the prompt
 * has been shown, and raterYesClicked when the player accepts. The static fields are thresholds
 * and store links that can be changed at run time.
 */
using UnityEngine;

public class RaterController : MonoBehaviour{
	
	public static string iosReviewURL = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=";
	public static string iosReviewURLiOS7 = "itms-apps://itunes.apple.com/app/id";
	public static string iosReviewURLiOS8 = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";
	public static string iosReviewURLiOS8Sufix = "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
	public static bool ios7ByDefault = true;
	
	public static string androidRatingUrl = "market://details?id=";
	public static string androidRatingUrlSufix = "/";
	
	public static int requiredLevelLoadsFirstTime = 12;
	public static int requiredLevelLoadsNextTime = 60;
	public static int maxAskCount = 2;
	
	public static bool recordRequired = true;
	public static int starsRequired = 1;
	
	/// <summary>
	/// Asks at most maxAskCount times and never after a yes: with a record (when recordRequired)
	/// and at least starsRequired stars, after requiredLevelLoadsFirstTime level loads the first
	/// time and requiredLevelLoadsNextTime more loads after each later ask.
	/// </summary>
	public static bool shouldAskForRater(bool isrecord, int stars){
		int asked = PrefsKeysMain.getRaterAskedCount(0);
		if (PrefsKeysMain.getRaterYesWasClicked() || asked >= maxAskCount) {
			return false;
		}
		if ((recordRequired && !isrecord) || stars < starsRequired) {
			return false;
		}
		int loads = PrefsKeysMain.getLevelsLoaded(0);
		// First ask: with requiredLevelLoadsFirstTime at 12, this returns true from the twelfth
		// level load.
		if (asked == 0) {
			return loads >= requiredLevelLoadsFirstTime;
		}
		// Later asks count the loads since the last ask; with a threshold of 60 and the last ask
		// at load 12, it returns true from load 72.
		return loads - PrefsKeysMain.getRaterWasAskedAtSceneCount(0) >= requiredLevelLoadsNextTime;
	}
	
	public static void saveRaterDisplayed(){
		
		PrefsKeysMain.increaseRaterAskedCount(1);
		// Stores the current load count as the baseline that shouldAskForRater subtracts for the
		// next ask.
		PrefsKeysMain.setRaterWasAskedAtSceneCount(PrefsKeysMain.getLevelsLoaded(0));

		// Reported after the count has been increased, so it includes this ask.
		AnalyticsController.reportRater(false,PrefsKeysMain.getRaterAskedCount(1));
	}
	
	public static void raterYesClicked(){
		
		AnalyticsController.reportRater(true,PrefsKeysMain.getRaterAskedCount(1));
		
		// Once set, shouldAskForRater never returns true again.
		PrefsKeysMain.setRaterYesWasClicked(true);
		
		string androidURL = string.Empty;
		
		// Only the Android market link is built and opened here.
		androidURL = androidRatingUrl + "com.eltatra.pigsimulator";
		Application.OpenURL(androidURL);
	}
	
}

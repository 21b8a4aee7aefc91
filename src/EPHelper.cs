/*
 * Reports the button click with the current scene name, then opens Everyplay's game feed view.
 */
using UnityEngine;

public class EPHelper : MonoBehaviour {

	public void everyplayLink(){
		AnalyticsController.reportEveryplayButtonClicked(Application.loadedLevelName);
		Everyplay.ShowWithPath("/feed/game");
	}
	
}

/*
 * Forwards leaderboard display requests to the GPGameServices singleton.
 */
using UnityEngine;

public class GCDisplayManager : MonoBehaviour {

	public void showLeaderboards()
	{
		GPGameServices.Instance.displayLeaderboards();
	}

	private void showGCAuthenticationErrorMessage()
	{
	}
}

/*
 * Wraps the Google Play connection and leaderboards in one persistent component. init subscribes
 * to the connection and leaderboard-load events, then connects if needed. A successful connection
 * loads the leaderboards, and the load result is only logged.
 */
using UnityEngine;

public class GPGameServices : MonoBehaviour {

	private static GPGameServices instance;

	private bool listenersAdded;

	public static GPGameServices Instance
	{
		get{
			// Unlike the GCController, GameState and TipController getters, this one never
			// searches the scene. It always creates a new persistent GameObject on first access.
			if (instance == null)
			{
				GameObject go = new GameObject("GPGameServices");
				instance = go.AddComponent<GPGameServices>();
				DontDestroyOnLoad(go);
				instance.listenersAdded = false;
			}
			return instance;
		}
	}

	/// <summary>Signs in; once connected the leaderboards are loaded.</summary>
	public void init()
	{
		// The flag keeps repeated init calls from subscribing the same handlers more than once.
		if (!listenersAdded) {
			GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			listenersAdded = true;
		}
		if (!GooglePlayConnection.instance.IsConnected) {
			GooglePlayConnection.instance.connect();
		}
	}

	/// <summary>level is the leaderboard's id, as LeaderboardIDMaker gives it.</summary>
	public void submitScore(string level, int score)
	{
		// Scores are dropped silently while disconnected or when the id is null or empty.
		// LeaderboardIDMaker returns an empty id for levels it does not list.
		if (GooglePlayConnection.instance.IsConnected && !string.IsNullOrEmpty(level)) {
			GooglePlayManager.instance.SubmitScoreById(level, score);
		}
	}

	private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if (result.IsSuccess) {
			loadLeaderboards();
		}
	}

	private void loadLeaderboards()
	{
		GooglePlayManager.instance.LoadLeaderBoards();
	}

	/// <summary>Shows the leaderboards, signing in first when needed.</summary>
	public void displayLeaderboards()
	{
		if (!GooglePlayConnection.instance.IsConnected) {
			init();
		}
		GooglePlayManager.instance.ShowLeaderBoardsUI();
	}

	//--------------------------------------
	// EVENTS
	//--------------------------------------
	
	private void OnLeaderBoardsLoaded(GooglePlayResult result) 
	{
		Debug.Log("GPGameServices: leaderboards loaded " + (result.isSuccess ? "" : "with an error: " + result.message));
	}
}

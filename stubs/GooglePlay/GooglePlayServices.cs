// Stand-in for the Google Play games services plugin: the connection (a sign-in that succeeds) and
// the leaderboards (each keeps its best score; showing them is logged).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnection
{
	static GooglePlayConnection single;
	public static GooglePlayConnection instance { get { return single ?? (single = new GooglePlayConnection ()); } }
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public bool IsConnected { get; private set; }

	public void connect ()
	{
		// Succeeds at once; the real connect shows a sign-in, answers later and can fail.
		IsConnected = true;
		Debug.Log ("Google Play games: signed in");
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived (new GooglePlayConnectionResult { IsSuccess = true });
	}
}

public class GooglePlayManager
{
	static GooglePlayManager single;
	public static GooglePlayManager instance { get { return single ?? (single = new GooglePlayManager ()); } }
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;

	readonly Dictionary<string, long> best = new Dictionary<string, long> ();

	public void SubmitScoreById (string leaderboardId, long score)
	{
		long old;
		if (!best.TryGetValue (leaderboardId, out old) || score > old) best[leaderboardId] = score;
		Debug.Log ("Google Play games: score " + score + " submitted to " + leaderboardId);
	}

	public void LoadLeaderBoards ()
	{
		// Reports success at once; the real call fetches the boards first.
		if (ActionLeaderboardsLoaded != null) ActionLeaderboardsLoaded (new GooglePlayResult { isSuccess = true });
	}

	public void ShowLeaderBoardsUI ()
	{
		Debug.Log ("Google Play games: leaderboards shown");
		foreach (KeyValuePair<string, long> board in best) Debug.Log ("  " + board.Key + ": " + board.Value);
	}
}

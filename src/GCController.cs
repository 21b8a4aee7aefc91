/*
 * Gives lazy, scene-persistent access to a single GCController, which forwards score reports to
 * the GPGameServices singleton.
 */
using UnityEngine;
using GooglePlayGames;

public class GCController : MonoBehaviour {

	private static GCController instance;

	public static GCController Instance
	{
		get{
			// First access reuses a GameObject named GCController, adding the component if it
			// lacks one, or creates that object. DontDestroyOnLoad then keeps it across scene
			// loads.
			if (instance == null)
			{
				//try to find gameObject in scene, if not found create one and add scipt
				GameObject go = GameObject.Find( "GCController" );
				if( go != null )
				{
					GCController scriptToAdd = go.GetComponent<GCController>();
					if( scriptToAdd != null )
					{
						instance = scriptToAdd;
					}
					else 
					{
						instance = go.AddComponent<GCController>();
					}
				}
				else
				{
					go = new GameObject( "GCController" );
					instance = go.AddComponent<GCController>();
				}
				DontDestroyOnLoad(go);
			}

			return instance;
		}
	}

	public void reportScore(string leaderboardID, int score)
	{
		GPGameServices.Instance.submitScore(leaderboardID,score);
	}
}

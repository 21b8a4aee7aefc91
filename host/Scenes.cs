using System;
using UnityEngine;

/// <summary>The scene table: builds, in code, each scene the scripts load by name and each prefab they
/// load, with the objects and inspector values the scripts use.</summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.AddScene (SceneManager.preSplashScreen, () => Add<SplashScreenOnlyLoading> ("SplashScreenOnlyLoading"));
		Engine.AddScene (SceneManager.splashScreen, () => Add<SplashScreen> ("SplashScreen"));
		Engine.AddScene (SceneManager.secondSplashScreen, () => {
			Label ("Panel/Label", "Loading...");
			LevelList ();
			Add<SecondSplashScreen> ("SecondSplashScreen").initializer = Add<PrefsInitializer> ("SecondSplashScreen");
		});
		Engine.AddScene (SceneManager.backendConnector, () => {
			Label ("MainPanel/DownloadStateLabel", "Connecting...");
			Add<BrainCloudConnect> ("BrainCloudConnect");
			Add<BrainCloudStats> ("BrainCloudStats");
		});
		Engine.AddScene (SceneManager.mainMenu, () => {
			Label ("MainMenu/Title", "Main menu");
		});
	}

	/// <summary>The level list: the street map, then the house and garden levels.</summary>
	static void LevelList ()
	{
		Levels levels = Add<Levels> ("Levels");
		Level (levels, "Street", PrefsKeys.LevelType.Map, 0, 0, 0);
		Level (levels, "Warehouse", PrefsKeys.LevelType.House, 0, 0, 0);
		Level (levels, "Crossroads", PrefsKeys.LevelType.House, 1, 0, 10);
		Level (levels, "Crossroads 2", PrefsKeys.LevelType.House, 1, 1, 15);
		Level (levels, "Forest", PrefsKeys.LevelType.House, 2, 0, 20);
		Level (levels, "Forest 2", PrefsKeys.LevelType.House, 2, 1, 25);
		Level (levels, "Farm 1", PrefsKeys.LevelType.Garden, 0, 0, 10);
		Level (levels, "Farm 2", PrefsKeys.LevelType.Garden, 1, 0, 15);
		Level (levels, "Garden 3", PrefsKeys.LevelType.Garden, 2, 0, 20);
		Level (levels, "House 4", PrefsKeys.LevelType.House, 3, 0, 30);
		Level (levels, "House 4 Upstairs", PrefsKeys.LevelType.House, 3, 1, 35);
	}
	static void Level (Levels levels, string name, PrefsKeys.LevelType type, int number, int part, int gems)
	{
		LevelParams p = new LevelParams (type, number, part);
		levels.levels.Add (new LevelData {
			displayName = name, sceneName = p.makeString (), levelParams = p, gems = gems,
			pointsOneStar = 1000, pointsTwoStar = 2500, pointsThreeStar = 5000,
			pointsStartGivingGold = 500, pointsForOneGold = 100, gemsOneStar = 1, gemsTwoStar = 2, gemsThreeStar = 3
		});
	}

	// ---- building blocks ----

	/// <summary>The object at a path of names, made with its missing parents.</summary>
	static GameObject Object (string path)
	{
		Transform parent = null;
		GameObject go = null;
		foreach (string part in path.Split ('/')) {
			Transform found = parent == null ? RootNamed (part) : parent.Find (part);
			go = found != null ? found.gameObject : new GameObject (part);
			if (found == null && parent != null) go.transform.SetParent (parent, false);
			parent = go.transform;
		}
		return go;
	}
	static Transform RootNamed (string name)
	{
		foreach (GameObject root in Engine.Roots ()) if (root.name == name) return root.transform;
		return null;
	}
	static T Add<T> (string path) where T : Component { return Object (path).AddComponent<T> (); }
	static UILabel Label (string path, string text) { UILabel l = Add<UILabel> (path); l.text = text; return l; }
}

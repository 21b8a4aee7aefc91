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

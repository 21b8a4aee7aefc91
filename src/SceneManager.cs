/*
 * Holds the scene names passed to Application.LoadLevel, for example by MainMenuController for the
 * customization and settings scenes. Renaming a scene requires changing its name here too.
 */
using UnityEngine;

public static class SceneManager{
	
	public static string preSplashScreen = "SplashScreenOnlyLoading";
	
	public static string assetBundleLoader = "AssetBundleLoading";
	
	public static string splashScreen = "Splashscreen";
	
	public static string backendConnector = "Connect";
	
	public static string secondSplashScreen = "SecondSplashscreen";

	public static string mainMenu = "MainMenu";
	
	public static string loading = "Loading";

	public static string catCustomization = "CatCustomization";
	public static string chooseLevel3D = "ChooseLevel3D";
	
	public static string chooseLevel = "ChooseLevel";
	
	public static string settings = "Settings";
	
	/// <summary>
	/// Always returns false, so callers never switch to the bundle loader scene.
	/// </summary>
	public static bool LoadBundleLoaderIfRequired(){
		return false;
	}
}

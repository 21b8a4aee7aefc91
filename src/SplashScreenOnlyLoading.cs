using UnityEngine;

/// <summary>
/// 专项启动界面，它用于选择性调用测试‘从某一具体页面开始’
/// </summary>
public class SplashScreenOnlyLoading : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Debug.Log ( "lordetec--SplashScreenOnlyLoading--Start");
		
		// Lets a test scene start by going straight to the normal splash flow.
		Application.LoadLevel ( SceneManager.splashScreen );
	}
}

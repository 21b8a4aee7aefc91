using UnityEngine;

//这是在最启动阶段先调用一次，执行平台的初始化
public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Platform services are set up before anything else loads.
		GPGameServices.Instance.init ();
		
		Application.LoadLevel ( SceneManager.secondSplashScreen );
	}
}

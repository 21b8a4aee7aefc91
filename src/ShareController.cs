/*
 * Scene singleton that shares a screenshot. shareScore captures one and then waits two seconds of
 * real time. It then loads the saved image, captures again, and hands the image with the game link
 * to the iOS share call.
 */
using UnityEngine;
using System.Collections;

public class ShareController : MonoBehaviour {
	
	private static ShareController instance;
	public static ShareController Instance {
		
		get {
			
			if( instance == null ) {			
				// Found in the scene on first access and kept across scene loads.
				instance = (ShareController) FindObjectOfType( typeof( ShareController ) );		
				DontDestroyOnLoad ( instance.gameObject );
			}
			
			return instance;
		}
	}
	
	//通过分享按钮分享
	public void	shareScore ()
	{
		Debug.Log("lordetec--ShareController--shareScore");

		//1.截图
		ScreenShotController.Instance.captureScreenShot();
		
		//等截图生成以后再分享
		StartCoroutine ( "waitForScreenShotAndShare" );
	}
	
	IEnumerator	waitForScreenShotAndShare () 
	{
		float startTime = Time.realtimeSinceStartup;
		float waitTime = 2;
		
		// Real time is used so the wait is not stretched or shrunk by Time.timeScale.
		while( Time.realtimeSinceStartup - startTime < waitTime )
		{
			yield return null;
		}
		
		shareActualScore ();
	}
	
	//2.分享截图，调用native插件
	void	shareActualScore() 
	{
		Texture2D screenShot = ScreenShotController.Instance.getRecentScreenShot ();
		
		//截图需要再生成一次
		ScreenShotController.Instance.captureScreenShot ();
		

		IOSSocialManager.instance.ShareMedia( GlobalURLs.getGameLinkWithPlatform(), screenShot );
	}
	
}

using UnityEngine;
using System.IO;

public class ScreenShotController : MonoBehaviour {

	private static ScreenShotController instance;
	public static ScreenShotController Instance {

		get {
			
			if( instance == null ) {			
				instance = (ScreenShotController) FindObjectOfType( typeof( ScreenShotController ) );		
				DontDestroyOnLoad ( instance.gameObject );
			}
			
			return instance;
		}
	}

	public	static	string	screenshot_name = "catsimulator_screenshot.png";

	bool screenshotExists;

	string	screenshot_path;

	// Use this for initialization
	void Start () {
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
	}

	public void	captureScreenShot () {
		
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
		Application.CaptureScreenshot ( screenshot_name );
		
		
		disableIOSBackupFlag ();
	}
	
	public Texture2D getRecentScreenShot (){
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
		
		disableIOSBackupFlag ();

		if ( File.Exists ( screenshot_path ) ) {
			byte[] imageBytes = File.ReadAllBytes ( screenshot_path );
			Texture2D texture = new Texture2D(1,1);
			texture.LoadImage(imageBytes);
			return texture;
		}

		return null;
	}
	
	void disableIOSBackupFlag() {
		
		#if UNITY_IPHONE
		OSBackupFlag backupFlag = new OSBackupFlag();
		backupFlag.DisableBackup( screenshot_path, 1 );
		
		#endif
	}
}

/*
 * Static helpers: a message sender that tolerates a missing receiver, an iOS version property and
 * log calls.
 */
using UnityEngine;

public static class StaticHelpers{
	
	/// <summary>
	/// Extension method. It does nothing for an empty method name or a missing or inactive
	/// receiver, and DontRequireReceiver means a receiver without the method raises no error.
	/// </summary>
	public static void SendCustomMessage(this GameObject receiver_, string fn, GameObject sender){

		if(string.IsNullOrEmpty(fn)){
			return;
		}
		
		if (receiver_ && receiver_.gameObject.activeInHierarchy){
			receiver_.SendMessage(fn,sender,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static float iOSVersion{
		
		get{
			
			// Always returns -1.
			float version = -1;
			
			return version;
		}
	}
	
	#region Log
	
	/// <summary>
	/// The body is empty, so Log and showLog write nothing.
	/// </summary>
	public static void Log(string txt){ }
	
	public static void showLog(string txt){
		Log(txt);
	}
	
	#endregion
}

/*
 * Bridges in-app purchases on Android: Start sets all seven INAPPn preference keys to "FALSE" and
 * then initializes InAppAndroid, each InApp_n method starts a purchase of one fixed product id,
 * and each InApp_n_Bought method sets its matching key to "TRUE". Because Start writes "FALSE" on
 * each run, these keys only reflect purchases reported since this component started.
 */
using UnityEngine;

public class InAppControllerTalvidex : MonoBehaviour
{
	
	public InAppControllerTalvidex(){}
	
	private void Start () {
		PlayerPrefs.SetString("INAPP1","FALSE");
		PlayerPrefs.SetString("INAPP2","FALSE");
		PlayerPrefs.SetString("INAPP3","FALSE");
		PlayerPrefs.SetString("INAPP4","FALSE");
		PlayerPrefs.SetString("INAPP5","FALSE");
		PlayerPrefs.SetString("INAPP6","FALSE");
		PlayerPrefs.SetString("INAPP7","FALSE");
		InAppAndroid.init();
    }
	
	
	private void Update () {	
		
    }
	
	/// <summary>
	/// Static, so it can be called without an instance; it only logs and writes the INAPP1 flag,
	/// leaving any reward to code that reads that key.
	/// </summary>
	public static void InApp_1_Bought ()
	{
		Debug.Log("InApp_1_Bought");
		PlayerPrefs.SetString("INAPP1","TRUE");		
	}
	
	public static void InApp_2_Bought ()
	{
		Debug.Log("InApp_2_Bought");
		PlayerPrefs.SetString("INAPP2","TRUE");			
	}
	
	public static void InApp_3_Bought ()
	{
		Debug.Log("InApp_3_Bought");
		PlayerPrefs.SetString("INAPP3","TRUE");			
	}
	
	public static void InApp_4_Bought ()
	{
		Debug.Log("InApp_4_Bought");
		PlayerPrefs.SetString("INAPP4","TRUE");			
	}
	
	public static void InApp_5_Bought ()
	{
		Debug.Log("InApp_5_Bought");
		PlayerPrefs.SetString("INAPP5","TRUE");			
	}
	
	public static void InApp_6_Bought ()
	{
		Debug.Log("InApp_6_Bought");
		PlayerPrefs.SetString("INAPP6","TRUE");			
	}
	
	public static void InApp_7_Bought ()
	{
		Debug.Log("InApp_7_Bought");
		PlayerPrefs.SetString("INAPP7","TRUE");			
	}
	
	
	/// <summary>
	/// Logs the method and product id, then hands the id to InAppAndroid.purchase; no result is
	/// returned here.
	/// </summary>
	public static void InApp_1 ()
	{
		print("InApp_1");
		print("mixed_pack_2_pig");
		InAppAndroid.purchase("mixed_pack_2_pig");		
	}
	
	public static void InApp_2 ()
	{
		print("InApp_2");
		print("gem_pack_5_pig");
		InAppAndroid.purchase("gem_pack_5_pig");			
	}
	
	public static void InApp_3 ()
	{
		print("InApp_3");
		print("gold_pack_10_pig");
		InAppAndroid.purchase("gold_pack_10_pig");			
	}
	
	public static void InApp_4 ()
	{
		print("InApp_4");
		print("gem_pack_10_pig");
		InAppAndroid.purchase("gem_pack_10_pig");			
	}
	
	public static void InApp_5 ()
	{
		print("InApp_5");
		print("gem_pack_20_pig");
		InAppAndroid.purchase("gem_pack_20_pig");			
	}
	
	
	public static void InApp_6 ()
	{
		print("InApp_6");
		print("mixed_pack_50_pig");
		InAppAndroid.purchase("mixed_pack_50_pig");			
	}
	
	public static void InApp_7 ()
	{
		print("InApp_7");
		print("mixed_pack_100_pig");
		InAppAndroid.purchase("mixed_pack_100_pig");			
	}

}

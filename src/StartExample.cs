/*
 * Draws an on-screen button that, when pressed, asks the AdvancedAds singleton to show an ad.
 */
using UnityEngine;



public class StartExample : MonoBehaviour 
{

	
	
	#region unity engine
	
	void OnGUI() 
	{
		
		if (GUI.Button(new Rect(400, 200, 150, 50), "show ad")) //показать рекламу
		{
			AdvancedAds.Instance.showAd();
		}
	}
	
	
	#endregion
	
}

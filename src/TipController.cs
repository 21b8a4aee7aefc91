/*
 * Find-or-create singleton that passes tip requests to guiController.showTip. It always passes
 * false as the first argument, followed by the caller's text, fade, callback and arguments.
 */
using UnityEngine;

public class TipController : MonoBehaviour {

	public GameGUIController guiController;

	private static TipController instance;
	public static TipController Instance
	{
		get { 
			// A component created here has no guiController assigned, so showTip needs one set
			// before use.
			if( instance == null ) {
				
				//try to find gameObject in scene, if not found create one and add scipt
				GameObject go = GameObject.Find( "TipController" );
				if( go != null )
				{
					TipController scriptToAdd = go.GetComponent<TipController>();
					if( scriptToAdd != null )
					{
						instance = scriptToAdd;
					}
					else 
					{
						instance = go.AddComponent<TipController>();
					}
				}
				else
				{
					go = new GameObject( "TipController" );
					instance = go.AddComponent<TipController>();
				}
			}
			return instance;
		}
	}

	public void showTip(bool closeWithOk, string text, float autoFadeDuration = 0.0f, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		this.guiController.showTip(false, closeWithOk, text, autoFadeDuration, callbackMethod, args);
	}

}

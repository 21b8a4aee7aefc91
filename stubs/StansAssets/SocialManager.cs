// Stand-in for Stan's assets' native share plugin (IOSSocialManager): takes a share of a text with
// a picture and logs it, as the system's share sheet would take it.
using UnityEngine;

public class IOSSocialManager : SA_Singleton<IOSSocialManager>
{
	public void ShareMedia (string text, Texture2D texture)
	{
		Debug.Log ("IOSSocialManager: shared \"" + text + "\"" + (texture == null ? " without a picture" : " with a picture"));
	}
}

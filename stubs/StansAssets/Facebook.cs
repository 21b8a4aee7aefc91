// Stand-in for Stan's assets' Facebook plugin (SPFacebook): a plain service on which init, log-in
// and posts succeed; each post is logged and answered with "post_succeeded".
using System.Collections.Generic;
using UnityEngine;

public class FacebookUserInfo
{
	public string id = "";
	public string name = "";
}

public class FBResult
{
	public string Text { get; private set; }
	public FBResult (string text) { Text = text; }
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }
	public string UserId { get { return IsLoggedIn ? "local-user" : ""; } }
	public List<FacebookUserInfo> friendsList = new List<FacebookUserInfo> ();

	public void Init () { IsInited = true; dispatchEvent ("facebook_inited"); }
	public void Login () { IsLoggedIn = true; dispatchEvent ("authentication_succeeded"); }
	public void LoadFrientdsInfo (int limit) { dispatchEvent ("friends_data_loaded"); }

	public void PostImage (string caption, Texture2D image)
	{
		Debug.Log ("SPFacebook posted an image: " + caption);
		dispatchEvent ("post_succeeded", new FBResult ("{\"id\":\"post\"}"));
	}

	public void Post (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string actionName, string actionLink, string reference)
	{
		Debug.Log ("SPFacebook posted a link: " + link + " (" + linkName + ")");
		dispatchEvent ("post_succeeded", new FBResult ("{\"id\":\"post\"}"));
	}
}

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

	readonly List<KeyValuePair<string, object>> answers = new List<KeyValuePair<string, object>> ();
	/// <summary>The service answers on a later frame, as over the network.</summary>
	void Answer (string eventName, object data = null) { answers.Add (new KeyValuePair<string, object> (eventName, data)); }
	void Update ()
	{
		KeyValuePair<string, object>[] due = answers.ToArray ();
		answers.Clear ();
		foreach (KeyValuePair<string, object> a in due) dispatchEvent (a.Key, a.Value);
	}

	public void Init () { IsInited = true; Answer ("facebook_inited"); }
	public void Login () { IsLoggedIn = true; Answer ("authentication_succeeded"); }
	public void LoadFrientdsInfo (int limit) { Answer ("friends_data_loaded"); }

	public void PostImage (string caption, Texture2D image)
	{
		Debug.Log ("SPFacebook posted an image: " + caption);
		Answer ("post_succeeded", new FBResult ("{\"id\":\"post\"}"));
	}

	public void Post (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string actionName, string actionLink, string reference)
	{
		Debug.Log ("SPFacebook posted a link: " + link + " (" + linkName + ")");
		Answer ("post_succeeded", new FBResult ("{\"id\":\"post\"}"));
	}
}

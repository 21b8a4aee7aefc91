/*
 * Holds test behaviours plus BannerAnchors, which pairs a banner's animation with its texture
 * widget. TEsLoad loads the test scene. TestDownloader loads an ad image from persistentDataPath,
 * or downloads and caches it when it is missing. Update then copies the image onto a UITexture
 * once a timed flag allows it. downloadAdInfo fetches JSON for an ad and logs a few of its fields.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using GooglePlayGames;
using System.IO;
using System;
using GooglePlayGames.BasicApi.SavedGame;

[System.Serializable]
public class BannerAnchors
{
	public PanelAnimationInfo bannerAnimation;
	public UITexture bannerTexture;
}

public class TEsLoad : MonoBehaviour
{

	void Start ()
	{
		Application.LoadLevel ("TestInHouseAds");
	}
}

public class Test2 : MonoBehaviour
{
	// Use this for initialization

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

public class TestDownloader : MonoBehaviour
{

	public string progress;
	public UITexture textureToChange;
	public Texture2D adTexture;
	public bool willingToShowAd;

	// Use this for initialization
	void Start ()
	{

		LoadOrDownload (BrainCloudStats.filesBaseUrl, "CAT1_11.jpg");
		// This runs once, so it flips the flag a single time. With the bool's default of false,
		// the ad can show after five seconds.
		Invoke ("changeWillingToShow", 5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once both conditions hold, the texture is reassigned on every frame.
		if (adTexture != null && willingToShowAd) {
			showAd ();
		}
	}

	private void showAd ()
	{
		textureToChange.mainTexture = (Texture)adTexture;
	}

	private void changeWillingToShow ()
	{
		willingToShowAd = !willingToShowAd;
	}

	IEnumerator downloadImg (string url, string pictureName)
	{
		WWW www = new WWW (url + pictureName);
		while (!www.isDone) {
			progress = "downloaded " + (www.progress * 100f).ToString () + "%...";
			yield return null;
		}

		// The file is written only on success, so a later LoadOrDownload finds it locally and
		// skips the download.
		if (www.error == null) {
			string path = Application.persistentDataPath + "/" + pictureName;
			File.WriteAllBytes (path, www.bytes);
			Debug.Log ("LOADED FROM WEB");
			progress = "completed at : " + path;
			Texture2D texture = LoadPNG (path);
			if (texture != null) {
				adTexture = texture;
			}
		} else {
			Debug.Log ("Error downloading image: " + www.url + " error: " + www.error);
		}
	}

	public void LoadOrDownload (string url, string pictureName)
	{
		// The path matches the one downloadImg writes, so a cached file is found.
		string path = Application.persistentDataPath + "/" + pictureName;
		Texture2D texture = LoadPNG (path);
		if (texture == null) {
			StartCoroutine (downloadImg(url, pictureName));
		} else {
			Debug.Log ("LOADED FROM LOCAL");
			adTexture = texture;
		}
	}
	IEnumerator downloadAdInfo (string url, string adID)
	{
		WWW www = new WWW (url + adID);
		while (!www.isDone) {
			progress = "downloaded " + (www.progress * 100f).ToString () + "%...";
			yield return null;
		}
		string data = www.text;
		Debug.Log(data);
		var jsonData= JsonMapper.ToObject(data);
		Debug.Log(jsonData["targetGameName"].ToString());
		Debug.Log(jsonData["urlIOS"].ToString());
		// int.Parse throws if maxDisplays is not numeric text.
		Debug.Log("int:"+int.Parse(jsonData["maxDisplays"].ToString()));
	}
	/// <summary>
	/// Returns null when the file is missing. The 2x2 size is only a starting size. LoadImage also
	/// accepts JPG data, like the .jpg file requested in Start.
	/// </summary>
	public static Texture2D LoadPNG (string filePath)
	{
		
		Texture2D tex = null;
		if (File.Exists (filePath)) {
			byte[] fileData = File.ReadAllBytes (filePath);
			tex = new Texture2D (2, 2, TextureFormat.RGBA32, false);
			tex.LoadImage (fileData); //..this will auto-resize the texture dimensions.
		}
		return tex;
	}
}

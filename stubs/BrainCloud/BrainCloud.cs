// Stand-in for the brainCloud backend client (BrainCloudWrapper, BrainCloudClient): a plain
// service. Anonymous sign-in succeeds with anonymous and profile ids made on first use and kept in
// PlayerPrefs; the global properties are read from a local JSON file (BRAINCLOUD_PROPERTIES, or
// braincloud-properties.json in Application.persistentDataPath), passed on as it stands, and a
// missing file answers the failure callback.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BrainCloud
{
	public delegate void SuccessCallback (string jsonResponse, object cbObject);
	public delegate void FailureCallback (int status, int reasonCode, string jsonError, object cbObject);

	public class BrainCloudGlobalApp
	{
		public static string PropertiesFile {
			get {
				string path = Environment.GetEnvironmentVariable ("BRAINCLOUD_PROPERTIES");
				return string.IsNullOrEmpty (path) ? Path.Combine (Application.persistentDataPath, "braincloud-properties.json") : path;
			}
		}

		public void ReadProperties (SuccessCallback success, FailureCallback failure, object cbObject)
		{
			string path = PropertiesFile;
			if (!File.Exists (path)) {
				if (failure != null) failure (404, 40400, "{\"status\":404,\"message\":\"no global properties at " + path + "\"}", cbObject);
				return;
			}
			if (success != null) success (File.ReadAllText (path), cbObject);
		}
	}

	public class BrainCloudClient
	{
		internal bool initialized, authenticated;
		public BrainCloudGlobalApp GlobalAppService { get; } = new BrainCloudGlobalApp ();
		/// <summary>
		/// Both timeout setters ignore their arguments in this stub, unlike the brainCloud client,
		/// which uses them to set how long it waits for server replies before retrying or failing.
		/// </summary>
		public void SetAuthenticationPacketTimeout (int seconds) { }
		public void SetPacketTimeouts (List<int> timeouts) { }
		public bool IsInitialized () { return initialized; }
		public bool IsAuthenticated () { return authenticated; }
	}

	public class BrainCloudWrapper
	{
		const string anonymousKey = "brainCloud_anonymousId";
		const string profileKey = "brainCloud_profileId";
		static readonly BrainCloudWrapper instance = new BrainCloudWrapper ();
		static readonly BrainCloudClient client = new BrainCloudClient ();

		public static void Initialize () { client.initialized = true; client.authenticated = false; }
		public static BrainCloudClient GetBC () { return client; }
		public static BrainCloudWrapper GetInstance () { return instance; }

		public string GetStoredProfileId () { return PlayerPrefs.GetString (profileKey, ""); }
		public string GetStoredAnonymousId () { return PlayerPrefs.GetString (anonymousKey, ""); }
		public void ResetStoredProfileId () { PlayerPrefs.DeleteKey (profileKey); }
		public void ResetStoredAnonymousId () { PlayerPrefs.DeleteKey (anonymousKey); }

		public void AuthenticateAnonymous (SuccessCallback success, FailureCallback failure)
		{
			if (GetStoredAnonymousId () == "") PlayerPrefs.SetString (anonymousKey, Guid.NewGuid ().ToString ());
			if (GetStoredProfileId () == "") PlayerPrefs.SetString (profileKey, Guid.NewGuid ().ToString ());
			client.authenticated = true;
			if (success != null) success ("{\"status\":200,\"data\":{\"profileId\":\"" + GetStoredProfileId () + "\"}}", null);
		}
	}
}

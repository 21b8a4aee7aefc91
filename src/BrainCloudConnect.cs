/*
 * Keeps one persistent object that sets up the brainCloud client, signs in anonymously and moves
 * the connector scene on to the main menu. Start sets the packet timeouts, then authenticates if
 * online, or goes straight to the main menu. On success it asks BrainCloudStats to read global
 * properties, and those callbacks change the scene. On failure the connector scene moves on at
 * once. When the app resumes, it initializes and authenticates again as needed.
 */
using UnityEngine;
using System.Collections.Generic;
using BrainCloud;

public class BrainCloudConnect : MonoBehaviour {
	
    /// <summary>
    /// Status text. AppendLog puts each new entry in front of the older text.
    /// </summary>
    private string m_authStatus = "Welcome to brainCloud";
	
	void Awake(){

		          
        		// The object must survive scene loads so that OnApplicationPause can still
        		// authenticate again after the connector scene is gone.
        		DontDestroyOnLoad(this.gameObject);

                Debug.Log("debug--BrainCloudConnect--Awakerun in background default: "+ Application.runInBackground);
                
       Chinesization();
	}


	// Use this for initialization
	void Start () {
		
		Application.runInBackground = true;

		BrainCloudWrapper.Initialize();

		BrainCloudWrapper.GetBC().SetAuthenticationPacketTimeout(10); // protect packets for 10 seconds, so that it tolerates a 10 second hang waiting for a packet response
 
		// One timeout per packet attempt, in seconds: 8 for the first try and 12 for the next.
		BrainCloudWrapper.GetBC().SetPacketTimeouts(new List<int>(){ 8, 12 });
  
        // With no connection, the backend is skipped entirely and the main menu loads without
        // stored properties being refreshed.
        if (ConnectionChecker.isConnectedToInternet()) {
           
            TryAuthenticate(); 
 
        } else {
            Debug.Log("NO INTERNET CONNECTION, SKIPPING BACKEND");

            loadNextSceneAfterConnector();
        }
	}
	
	void testLoad(){	
        Application.LoadLevel(SceneManager.mainMenu);
		 
	}

    public void TryAuthenticate()
    {
        AnalyticsController.reportBrainCloudAuthenticateTry();
        
        Debug.Log("Profile Id: " + BrainCloudWrapper.GetInstance().GetStoredProfileId());
        Debug.Log("Anonymous Id: " + BrainCloudWrapper.GetInstance().GetStoredAnonymousId());
        m_authStatus = "Attempting to authenticate";
       
        // The result arrives later through OnSuccess_Authenticate or OnError_Authenticate. Nothing
        // after this call waits for it.
        BrainCloudWrapper.GetInstance().AuthenticateAnonymous(OnSuccess_Authenticate, OnError_Authenticate);
    }
    
    void AppendLog(string log, bool error = false)
    {
        string temp = m_authStatus;
        
        // Newest first. With "A" stored, logging "B" gives "\nB\nA".
        m_authStatus = "\n" + log + "\n" + temp;
        
        if(error)
        {
            Debug.LogError(log);
        }
        else
        {
            Debug.Log(log);
        }
    }

    public void OnSuccess_Authenticate(string responseData, object cbObject)
    {
        AnalyticsController.reportBrainCloudAuthenticateSuccess();

        Application.runInBackground = true;
        
        m_authStatus = "Authenticate successful!";
        
        Debug.Log(m_authStatus);
		// This does not change scene itself. The properties success or failure callback loads the
		// main menu when still on the connector.
		BrainCloudStats.Instance.ReadGlobalProperties();
        
    }
    
    public void OnError_Authenticate(int statusCode, int reasonCode, string responseData, object cbObject)
    {
        AppendLog(responseData, false);
        
        Debug.Log(m_authStatus);
        Debug.Log("<color='red'>Error authenticating : " + statusCode + "</color>");

        
        // For status 202 the stored anonymous and profile ids are cleared, so the next attempt
        // starts without them.
        if (statusCode == 202)
        {
            BrainCloudWrapper.GetInstance().ResetStoredAnonymousId();
            BrainCloudWrapper.GetInstance().ResetStoredProfileId();
        }


        AnalyticsController.reportBrainCloudAuthenticateError(statusCode);
        
        // The scene changes only from the connector. A failed re-authentication after resume
        // leaves the current scene in place.
        if (Application.loadedLevelName == SceneManager.backendConnector) {
            loadNextSceneAfterConnector(); 
        }
    }

    void loadNextSceneAfterConnector()
    {        
        Application.LoadLevel(SceneManager.mainMenu); 
    }

    void OnApplicationPause(bool pause){
        if (!pause){
            // This runs only on resume (pause is false). Initialization comes first because
            // authentication needs an initialized client.
            if (!BrainCloudWrapper.GetBC().IsInitialized()){
                BrainCloudWrapper.Initialize();
            }
            if (!BrainCloudWrapper.GetBC().IsAuthenticated()){
                TryAuthenticate();
            }
        }
    }

	private void Chinesization() 
	{
		// The label text is set only when this object exists in the loaded scene.
		if(GameObject.Find("MainPanel/DownloadStateLabel")){
			GameObject.Find("MainPanel/DownloadStateLabel").GetComponent<UILabel>().text="加载中…";
		}
	}

}

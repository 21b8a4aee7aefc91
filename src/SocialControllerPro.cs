/*
 * Shares a link, title and description to Facebook through the SPFacebook singleton, either as an
 * image post of a captured screenshot or as a plain link post. A post request stores its text in
 * fields and sets one of two pending flags. If the user is not logged in, it starts initialization
 * or login, and OnAuth later reads the flag to run the deferred post. Screenshot posts wait a
 * fixed time after the capture before fetching the image, and fall back to the plain post when no
 * image is returned. Post results are passed to an optional receiver set through setReceiver.
 */
using System.Collections;
using UnityEngine;
using UnionAssets.FLE;

public class SocialControllerPro : MonoBehaviour
{
    private static SocialControllerPro instance;
    private static int friends_limit;
    public ScreenShotController screenShotController;
    private bool postAfterLogin;
    private bool postSimpleAfterLogin;
    private SocialControllerInterface eventReceiver;
    /// <summary>
    /// Seconds waited after requesting a capture before the most recent screenshot is read back.
    /// </summary>
    private static float screenShotTimeout = 2f;
    private int last_time_challenge_points;
    /// <summary>
    /// Default share values; each post call overwrites them, so any later post reuses the last
    /// values passed in.
    /// </summary>
    private string social_link = "https://itunes.apple.com/us/app/cat-simulator-3d/id890027314";
    private string link_title = "Cat Simulator 2015";
    private string link_desc = "The Best Simulator out there";
    private string image_link = string.Empty;

    /// <summary>
    /// Found in the scene on first access and then kept across scene loads; Awake also calls
    /// DontDestroyOnLoad on the component itself.
    /// </summary>
    public static SocialControllerPro Instance
    {
        get
        {
            if(instance==null)
			{
                instance = FindObjectOfType<SocialControllerPro>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return SocialControllerPro.instance;
        }
    }
	
    public void setReceiver(SocialControllerInterface eventReceiver)
    {
        this.eventReceiver = eventReceiver;
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);
        this.postAfterLogin = false;
        this.postSimpleAfterLogin = false;
    }
	
    public void setLastTimeChallengePoints(int points)
    {
        this.last_time_challenge_points = points;
    }

    public int getLastTimeChallengePoints()
    {
        return this.last_time_challenge_points;
    }
    #region Interface

    /// <summary>
    /// Posts the FB screen shot.
    /// </summary>
    public void postFBScreenShot(string link, string title, string description, string image_url, bool screenshot)
    {
        this.social_link = link;
        this.link_title = title;
        // The description passed in replaces the stored default; link_desc is what gets posted.
        this.link_desc = description;
        this.image_link = image_url;
        // One pending flag is set and the other cleared, so OnAuth knows which kind of post to run
        // if login has to happen first. The capture is requested here, before any login wait.
        if(screenshot)
        {
            this.screenShotController.captureScreenShot();
            this.postSimpleAfterLogin = false;
            this.postAfterLogin = true;                        
        }else
        {
            this.postSimpleAfterLogin = true;
            this.postAfterLogin = false;            
        }
        if (SA_Singleton<SPFacebook>.instance.IsLoggedIn)
        {
            if (screenshot)
                this.startFBScreenShotPost();
            else
                this.postFBSimple();
        }
        else
        {
            // When not initialized, facebookInit also registers the callbacks; OnInit then
            // requests login, and a successful login reaches OnAuth.
            if (SA_Singleton<SPFacebook>.instance.IsInited)
            {
                if (!SA_Singleton<SPFacebook>.instance.IsLoggedIn)
                    SA_Singleton<SPFacebook>.instance.Login();
            }
            else
            {
                facebookInit();
            }
        }
    }

    private void startFBScreenShotPost()
    {
        StartCoroutine(postFBScreenShotWhithTimeout());
    }

    /// <summary>
    /// Posts the TW screen shot.
    /// </summary>
    public void postTWScreenShot(string link, string title, string description)
    {
        this.social_link = link;
        this.link_title = title;
        this.link_desc = description;
        this.screenShotController.captureScreenShot();

        StartCoroutine(postTWScreenShotWhithTimeout());
    }

    IEnumerator postTWScreenShotWhithTimeout()
    {
        // Uses real time, so this wait is not affected by Time.timeScale, unlike the
        // WaitForSeconds in the Facebook variant.
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + screenShotTimeout)
        {
            yield return null;
        }
        Texture2D screenShot = ScreenShotController.Instance.getRecentScreenShot();
    }

    IEnumerator postFBScreenShotWhithTimeout()
    {
        // WaitForSeconds counts scaled time: with Time.timeScale at 0.5, the 2-second wait lasts 4
        // real seconds.
        yield return new WaitForSeconds(screenShotTimeout);
        Texture2D screenShot = ScreenShotController.Instance.getRecentScreenShot();
        if (screenShot != null)
        {
            // The message is the title, a space, a line break and then the link; the description
            // is not part of image posts.
            SA_Singleton<SPFacebook>.instance.PostImage(link_title + " \n" + social_link, screenShot);
        }
        else
        {
            // Without a screenshot, the post falls back to a link post built from the same stored
            // values.
            this.postFBSimple();
        }
    }

    private void postFBSimple()
    {
        string userId = SA_Singleton<SPFacebook>.instance.UserId;
        // Reports the attempt to analytics, then posts the stored link, title, description and
        // image URL.
        AnalyticsController.reportFacebookTry(userId);
        SA_Singleton<SPFacebook>.instance.Post(userId, social_link, link_title, link_desc, null, image_link, null, null, null);
    }
    #endregion

    #region Facebook Callbakcs

    /// <summary>
    /// Init is called first, and the listeners for init, auth, user and friends data, posting and
    /// focus events are added after it. This runs only from a post request made while SPFacebook is
    /// not yet initialized.
    /// </summary>
    private void facebookInit()
    {
        SA_Singleton<SPFacebook>.instance.Init();

        SA_Singleton<SPFacebook>.instance.addEventListener("facebook_inited", OnInit);
        SA_Singleton<SPFacebook>.instance.addEventListener("authentication_succeeded", OnAuth);
        SA_Singleton<SPFacebook>.instance.addEventListener("authentication_failed", OnAuthFailed);
        SA_Singleton<SPFacebook>.instance.addEventListener("user_data_loaded", OnUserDataLoaded);
        SA_Singleton<SPFacebook>.instance.addEventListener("user_data_failed_to_load", OnUserDataLoadFailed);
        SA_Singleton<SPFacebook>.instance.addEventListener("friends_data_loaded", OnFriendsDataLoaded);
        SA_Singleton<SPFacebook>.instance.addEventListener("friends_failed_to_load", OnFriendDataLoadFailed);
        SA_Singleton<SPFacebook>.instance.addEventListener("post_failed", OnPostFailed);
        SA_Singleton<SPFacebook>.instance.addEventListener("post_succeeded", OnPost);
        SA_Singleton<SPFacebook>.instance.addEventListener("game_focus_changed", OnFocusChanged);
    }

    private void loadFriends()
    {
        SA_Singleton<SPFacebook>.instance.LoadFrientdsInfo(friends_limit);
    }

    /// <summary>
    /// Runs after initialization completes; it continues a pending post by requesting login when
    /// the user is not logged in.
    /// </summary>
    public void OnInit()
    {
        if (!SA_Singleton<SPFacebook>.instance.IsLoggedIn)
            SA_Singleton<SPFacebook>.instance.Login();
    }

    public void OnAuth()
    {
        // The screenshot post takes priority. Each flag is cleared before its post starts, so a
        // repeated auth event does not post again.
        if (this.postAfterLogin)
        {
            this.postAfterLogin = false;
            this.startFBScreenShotPost();
        }else
        {
            if(this.postSimpleAfterLogin)
            {
                this.postSimpleAfterLogin = false;
                postFBSimple();
            }
        }
    }

    public void OnAuthFailed()
    {
        // Clearing both flags keeps a later successful login from posting content from the
        // abandoned request.
        this.postAfterLogin = false;
        this.postSimpleAfterLogin = false;
        if(this.eventReceiver!=null)
        {
            this.eventReceiver.authorizationFailed();
        }
    }

    public void OnPost(CEvent cevent)
    {
        this.postAfterLogin = false;
        this.postSimpleAfterLogin = false;
        // A result whose text contains "cancelled" is reported as a cancel; any other text counts
        // as success. A missing receiver is logged only on the cancel path.
        FBResult _FBResult = cevent.data as FBResult;
        bool success = !_FBResult.Text.ToString().Contains("cancelled");

        if (success)
        {
            if (this.eventReceiver != null)
            {
                this.eventReceiver.postSuccess();
            }
        }
        else
        {
            if (this.eventReceiver != null)
            {
                this.eventReceiver.postCanceled();
            }
            else
            {
                Debug.LogError("SocialControllerPro, OnPost(), eventReceiver == null");
            }
        }
    }

    /// <summary>
    /// Clears the pending flags as OnPost does, and logs an error when no receiver is set.
    /// </summary>
    public void OnPostFailed()
    {
        this.postAfterLogin = false;
        this.postSimpleAfterLogin = false;
        if(this.eventReceiver!=null)
        {
            this.eventReceiver.postFailed();
        }
        else
        {
            Debug.LogError("SocialControllerPro, OnPostFailed(), eventReceiver == null");
        }
    }

    public void OnUserDataLoaded()
    {
    }

    public void OnUserDataLoadFailed()
    {
        
    }

    public void OnFriendsDataLoaded()
    {
        foreach (FacebookUserInfo friend in SA_Singleton<SPFacebook>.instance.friendsList)
        {
        }

    }

    public void OnFriendDataLoadFailed()
    {

    }

    public void OnFocusChanged()
    {
    }
    #endregion
}

/*
 * Loads the selected level behind a loading screen, optionally after an ad. Start waits 0.25 s,
 * then either shows an ad and waits for adsFeedBack or starts loading at once. Update also starts
 * the load once a real-time timeout passes, so a silent ad cannot stall it. Additive loads are
 * tracked through an AsyncOperation that drives the LoadingBar. When the load finishes, the
 * loading root is destroyed after the panel exit animation, or after hideLoading if
 * waitForDestroySignal is set.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(LoadingBar))]
public class LoadingController : MonoBehaviour
{
	private static LoadingController instance;
	public static LoadingController Instance
	{
		get { return instance; }
	}

	private bool DEBUG = false;

	public bool waitForDestroySignal = false;
	public bool loadAdditive = false;
	public GameObject root;
	public AudioListener listener;

	private AsyncOperation async = null;
	public string levelName;
	private LoadingBar progress;
	private float progressValue = 0;
	private bool notificationSend = false;
        /// <summary>
        /// Seconds of real time after Awake before Update starts the load itself; set to 21 while
        /// an ad is pressed and to 1 once it closes.
        /// </summary>
        public float tiemoutTime = 5;
        private float timeoutAdsPressed = 21;
        private bool isLevelLoading = false;
        private int frameCnt = 0;
        private float realT = 0;
        private bool coroutineLoadStarted = false;
        private bool loadingLevel = false;

	/// <summary>
	/// Destroys the object of any earlier instance so only the newest controller remains, and
	/// records when the timeout window starts.
	/// </summary>
	void Awake()
	{
		if (instance != null)
		{
			Destroy(instance.gameObject);
                }

                loadingLevel = false;
                coroutineLoadStarted = false;
                realT = Time.realtimeSinceStartup;

		instance = this;
	}

	void Start()
	{
		isLevelLoading = false;
                Chinesization();
                Invoke("startDelayed", 0.25f);

                Debug.Log("trace--LoadingController--Start");
	}

        private void startDelayed()
        {
		progress = GetComponent<LoadingBar>();
                if (AdvancedAds.getAdsEnabled() == true)
                {
                        AdvancedAds.Instance.showAd();
                }
                else
                {
                        startLoadingLevel();
                }
        }

        /// <summary>
        /// Runs at most once, guarded by isLevelLoading, and first restores Time.timeScale to 1
        /// because an ad may have left it near zero. A non-additive load replaces the current
        /// scene, this controller included.
        /// </summary>
        private void startLoadingLevel()
        {
                if (isLevelLoading == false)
                {
                        Time.timeScale = 1;
                        isLevelLoading = true;
                        levelName = Levels.Instance.getSelectedLevelScene();
                        if (loadAdditive == true)
                        {
                                StartCoroutine(LoadALevel(levelName));
                        }
                        else
                        {
                                Application.LoadLevel(levelName);
                        }
                }
        }

        public void adsFeedbackAdmobPressed()
        {
                tiemoutTime = timeoutAdsPressed;
                // Slows game time to almost zero while the ad is open; the real-time timeout keeps
                // counting.
                Time.timeScale = 0.000001f;
        }

        public void adsFeedbackAdmobClosed()
        {
                tiemoutTime = 1f;
                Time.timeScale = 1;
        }

        public void adsFeedBack()
        {
                if (isLevelLoading == false)
                {
                        startLoadingLevel();
                }
        }

	void Update()
	{
                // Fallback start: with the default of 5 s, if no load has begun 5 s of real time
                // after Awake, loading starts anyway.
                if (isLevelLoading == false && (Time.realtimeSinceStartup - realT) > tiemoutTime)
                {
                        if (loadAdditive == true)
                        {
                                Time.timeScale = 1f;
                                if (async != null && async.isDone == true)
                                {
                                        Destroy (root);
                                }
                                else
                                {
                                        isLevelLoading = true;
                                        StartCoroutine(LoadALevel(levelName));
                                }
                        }
                        else if (isLevelLoading == false)
                        {
                                startLoadingLevel();
                        }
                }

		if (DEBUG)
		{
			progress.setProgress(progressValue);
			progressValue += Time.deltaTime/5;
		}
		else if (async != null)
		{
			if (async.isDone == false)
			{
				progress.setProgress(async.progress);
                        }
                        else
                        {
                                // With waitForDestroySignal set, the bar is filled and this
                                // screen's AudioListener is removed, but the root stays until
                                // hideLoading or hideLoadingForce is called.
                                if (waitForDestroySignal == true && notificationSend == false)
                                {
                                        progress.setProgress(1f);
                                        notificationSend = true;
                                        if (listener != null)
                                                Destroy (listener);
                                }
                                else
                                {
                                        if (loadAdditive == true)
                                        {
                                                // notificationSend makes this run once; the panel
                                                // animation then calls notificationFromAnimation,
                                                // which destroys the loading root.
                                                if (notificationSend == false)
                                                {
                                                        progress.setProgress(1f);
                                                        notificationSend = true;
                                                        progress.animatePanelWithNotify(this.gameObject, "notificationFromAnimation");
                                                        if (listener != null)
                                                                Destroy (listener);
                                                }
                                        }
                                }
			}
		}
	}

        private IEnumerator LoadALevel(string levelName)
        {
                if (DEBUG)
                {
                        yield return null;
                }
                else
                {
                        if (loadAdditive)
                        {       
                                // Keeps the AsyncOperation so Update can read its progress and
                                // completion.
                                async = Application.LoadLevelAdditiveAsync(levelName);
                                yield return async;
                        }
                        else
                        {
                                Application.LoadLevel(levelName);
                        }
                }
        }

        public void notificationFromAnimation()
	{
		if (loadAdditive == true)
			Destroy (root);
	}

        public void hideLoadingForce()
        {
                Destroy (root);
        }

	/// <summary>
	/// External end signal when waitForDestroySignal is set: plays the exit animation, which later
	/// calls notificationFromAnimation.
	/// </summary>
	public void hideLoading()
	{
		notificationSend = true;
		progress.animatePanelWithNotify(this.gameObject, "notificationFromAnimation");
		if (listener != null)
			Destroy (listener);
  	}

        private void Chinesization()
        {
                // Expects a child at GUI/Label with a UILabel and sets its text to a fixed string.
                UILabel txtInfo = transform.Find("GUI/Label").GetComponent<UILabel>();
                txtInfo.text = "加载中…";
        }
}

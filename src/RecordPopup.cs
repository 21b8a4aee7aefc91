/*
 * Runs the end-of-level score popup. setRecordData loads the score, star thresholds and awards. A
 * showPopup or forceShowPopup call then starts countPoints, which brings in the background,
 * buttons, stars panel and award panels in timed stages. For scores of 50 or more, Update then
 * counts the total and gold up over three seconds and reveals each star as its threshold is
 * passed; each star's scale tween calls a shake method that raises the gem label.
 * finalizeAnimation writes the exact end values, and resetAnimations clears every field when the
 * popup hides.
 */
using System.Collections;
using UnityEngine;

public class RecordPopup : MonoBehaviour {
	[System.Serializable]
	public class GuiElements {
		public TweenAlpha FirstStarAlpha;
		public TweenScale FirstStarScale;
		public TweenAlpha SecondStarAlpha;
		public TweenScale SecondStarScale;
		public TweenAlpha ThirdStarAlpha;
		public TweenScale ThirdStarScale;
		/// <summary>
		/// Read at indexes 0 to 2 by setRecordData, so it needs at least three entries.
		/// </summary>
		public UISprite[] previousRecordStars;
		public UISprite GoldSprite;
		public UISprite GemsSprite;
		public UILabel goldValue;
		public UILabel gemsValue;
		public UILabel TotalPoints;
		public UILabel previousRecord;
		public UILabel TitleLabel;
		/// <summary>
		/// Registered as the "shake" clip on a star's parent when that star's scale tween finishes.
		/// </summary>
		public AnimationClip shakeClip;
        public PanelAnimationInfo MainMenuAnimation;
        public PanelAnimationInfo RestartAnimation;
        public PanelAnimationInfo ReturnAnimation;
        public PanelAnimationInfo FacebookAnimation;
        public PanelAnimationInfo TwitterAnimation;
        public PanelAnimationInfo CloseAnimation;
        public Transform FacebookPosition;
        public Transform TwitterPosition;
        public PanelAnimationInfo GemAnimation;
        public PanelAnimationInfo GoldAnimation;
        public PanelAnimationInfo BackgroundAnimation;
        public PanelAnimationInfo StarsAnimation;
        public Transform ShareWithFriends;
        /// <summary>
        /// Shown by finalizeAnimation only when setRecordData asked for a reward popup.
        /// </summary>
        public RewardPopup rewardPopup;
	}

	public GuiElements elements;

	private const float NO_EVERYPLAY_SHARE_BUTTONS_Y = 200f;
	/// <summary>
	/// Scale a star starts from before shrinking to its normal size, so it appears to drop onto the
	/// popup.
	/// </summary>
	private const float TWEEN_SCALE_FROM = 100.0f;
	/// <summary>
	/// Seconds the point and gold count lasts in Update; also the divisor for both count rates.
	/// </summary>
	private const float TIME_FOR_POINT_COUNTER = 3f;

	/// <summary>
	/// Counts down in Update; when it reaches zero the count ends and finalizeAnimation runs.
	/// </summary>
	private float timeForPointCounter = TIME_FOR_POINT_COUNTER;

	private int points;
	/// <summary>
	/// Running display values kept as floats so fractional per-frame steps build up before being
	/// cast to int for the labels.
	/// </summary>
	private float currentPoints;
	private float currentGold;
	private int currentGems;
	/// <summary>
	/// Per-second rates: points and goldAward each divided by TIME_FOR_POINT_COUNTER.
	/// </summary>
	private float timeStep;
	private float goldStep;
	/// <summary>
	/// True only while Update is counting; set by the last stage of countPoints.
	/// </summary>
	private bool pointCounter = false;
	private bool rewardInGold = true;

	private bool firstStarShown = false;
	private bool secondStarShown = false;
	private bool thirdStarShown = false;

	private int oneStarThreshold;
	private int twoStarThreshol;
	private int threeStarThreshold;

	private int gemAwardFirstStar;
	private int gemAwardSecondStar;
	private int gemAwardThirdStar;
	private int goldAward;

	private PanelAnimationInfo recordPopup;
	/// <summary>
	/// Fast mode: countPoints skips its waits, star tweens run in 0.1 s and Update finalizes on its
	/// next frame.
	/// </summary>
	private bool forceFastshow = false;

	private bool everyPlayOn = false;
	/// <summary>
	/// Set by resetAnimations so that a countPoints coroutine still waiting stops at its next
	/// check.
	/// </summary>
	private bool breakCounting = false;

    private bool showRewardPopup = false;
    private int rewardValue = 0;
    public bool istest = true;

    /// <summary>
    /// Unscaled time since the looping count sound last played.
    /// </summary>
    private float loopAudioTimmer;

	private EveryplayReplayer epReplayer;

    void Start()
    {
        // showPopup with a replayer and forceShowPopup both animate this cached panel, so they
        // must run after Start.
        recordPopup = GetComponent<PanelAnimationInfo>();
    }
	private void hide() {
		if(epReplayer != null && everyPlayOn) {
			epReplayer.hideReplayer();
        }
        showPopup(false);
	}

    void Update()
    {
        if (pointCounter)
        {
            // Unscaled time keeps the count running while Time.timeScale is zero; the loop sound
            // replays every 0.32 s.
            loopAudioTimmer += Time.unscaledDeltaTime;
            if (loopAudioTimmer >= 0.32f)
            {
                loopAudioTimmer = 0f;
                SoundManager.PlaySFX("point_loop", false, 0f, 0.5f, float.MaxValue);
            }
            // Labels are written before the step, so the first counting frame shows 0.
            elements.TotalPoints.text = ((int)currentPoints).ToString();
            elements.goldValue.text = "+ " + (int)currentGold;
			// Stars are revealed as the running total reaches each threshold; the Shown flags keep
			// each star from replaying every frame. Skipped in fast mode because finalizeAnimation
			// sets the stars directly.
			if ( currentPoints >= oneStarThreshold && !forceFastshow ) {
				showFirstStar();
			}
			if ( currentPoints >= twoStarThreshol && !forceFastshow ) {
				showSecondStar();
			}
			if ( currentPoints >= threeStarThreshold && !forceFastshow ) {
				showThirdStar();
			}

            timeForPointCounter -= Time.unscaledDeltaTime;
            // Example: 600 points gives timeStep 200 per second; at 60 frames per second each
            // frame adds about 3.3, reaching 600 after three seconds.
            currentPoints += timeStep * Time.unscaledDeltaTime;
            currentGold += goldStep * Time.unscaledDeltaTime;
            // finalizeAnimation then writes the exact points and gold, replacing whatever the
            // running values reached.
            if (timeForPointCounter <= 0f || forceFastshow)
            {
                pointCounter = false;
                finalizeAnimation();
            }
            else
            {
                // Keeps the displayed total from passing the real score while the timer still
                // runs.
                if (currentPoints > points)
                {
                    currentPoints = points;
                }
            }

        }
    }

	/// <summary>
	/// Loads the values for one showing; call it before showing, because resetAnimations zeroes
	/// points, awards and the count timer. Thresholds are compared with &gt;=, so a score equal to
	/// a threshold earns that star.
	/// </summary>
	public void setRecordData(int points, int oneStarThreshold, int twoStarThreshol, int threeStarThreshold, int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, 
            int gemAwardThirdStar, int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0) {

		Debug.Log("tomo--RecordPopup--SetRecordData");
        currentGems = 0;
        this.showRewardPopup = showRewardPopup;
        this.rewardInGold = rewardInGold;
        this.rewardValue = rewardValue;
		timeForPointCounter = TIME_FOR_POINT_COUNTER;
		this.points = points;
		this.oneStarThreshold = oneStarThreshold;
		this.twoStarThreshol = twoStarThreshol;
		this.threeStarThreshold = threeStarThreshold;
		// goldAward is an int but the divisor is a float constant, so the rate keeps its fraction:
		// 45 gold gives 15 per second.
		goldStep = goldAward / TIME_FOR_POINT_COUNTER;
		this.goldAward = goldAward;

		this.gemAwardFirstStar = gemAwardFirstStar;
		this.gemAwardSecondStar = gemAwardSecondStar;
		this.gemAwardThirdStar = gemAwardThirdStar;
        if (isNewRecord)
        {
            elements.TitleLabel.text = Localization.Get("new record");
        }
        else
        {
            elements.TitleLabel.text = Localization.Get("your score");
        }
		elements.previousRecord.text = Localization.Get("best") + previousRecord;
		// previousStars 2 makes stars 0 and 1 opaque and star 2 transparent; 3 or more shows all
		// three, 0 or less shows none.
		for(int i=0;i<3;i++) {
			if ( i < previousStars ) {
				elements.previousRecordStars[i].alpha = 1f;
			} else {
				elements.previousRecordStars[i].alpha = 0f;
			}
		}
        // Hides the share elements and reward panel on every data load.
        Chinesization(); 
	}
	

	/// <summary>
	/// Stages the entrance: after time seconds the background and buttons appear, 0.5 s later the
	/// stars panel, 0.5 s later the gem and gold panels, and 1 s after that counting starts, three
	/// seconds after a call with time 1. Waits poll realtimeSinceStartup so they pass while the
	/// game is paused; in fast mode they are skipped and every stage runs in one frame.
	/// </summary>
	IEnumerator countPoints(int time) {
		Debug.Log("tomo--RecordPopup--countPoints:"+time);
		breakCounting = false;
		float startingTime = Time.realtimeSinceStartup;
		if ( !forceFastshow ) {
			while( Time.realtimeSinceStartup < startingTime+time ) {
				yield return null;
			}
		}
        
		// A reset during a wait sets breakCounting, so the sequence stops instead of opening
		// panels on a hidden popup; the same check follows every stage.
		if ( breakCounting ) {
			yield break;
		}
		elements.BackgroundAnimation.Animate(true);
		showButtons(true);
		if ( !forceFastshow ) {
			startingTime = Time.realtimeSinceStartup;
			while( Time.realtimeSinceStartup < startingTime+0.5f ) {
				yield return null;
			}
		}

		if ( breakCounting ) {
			yield break;
		}
		elements.StarsAnimation.Animate(true);
		if ( !forceFastshow ) {
			startingTime = Time.realtimeSinceStartup;
			while( Time.realtimeSinceStartup < startingTime+0.5f ) {
				yield return null;
			}
		}

		if ( breakCounting ) {
			yield break;
		}

		elements.GemAnimation.Animate(true,forceFastshow);
		elements.GoldAnimation.Animate(true,forceFastshow);
		if ( !forceFastshow ) {
			startingTime = Time.realtimeSinceStartup;
			while(Time.realtimeSinceStartup < startingTime+1f ) {
				yield return null;
			}
		}


		if ( breakCounting ) {
			yield break;
		}
		// Scores under 50 skip the count: 40 points shows 40 at once.
		if ( points < 50 || forceFastshow ) {
			finalizeAnimation();
		} else {
			pointCounter = true;
			timeStep = points / TIME_FOR_POINT_COUNTER;
			currentPoints = 0;

		}
	}
	bool finalized = false;
	/// <summary>
	/// Writes the end state: exact total, every earned star at full size without a pop, full gem
	/// and gold awards, then the reward popup if requested. finalized stops forceFastShow from
	/// running it again.
	/// </summary>
	void finalizeAnimation() {
		finalized = true;
		SoundManager.PlaySFX("point_end", false, 0f, float.MaxValue, float.MaxValue);
		elements.TotalPoints.text = points.ToString();
		// everyplayFinished makes the replayer set its frame and start its coroutines once per
		// showing; resetAnimations clears it.
		if ( !everyplayFinished && everyPlayOn && epReplayer != null ) {
            Debug.Log("tomo--RecordPopup--finalizeAnimation1");
            everyplayFinished = true;
			epReplayer.setDefaultFrame( 1 );
			epReplayer.startStopCoroutine();
			epReplayer.startShowFrameCoroutine();
		}
		if ( points >= oneStarThreshold ) {
            Debug.Log("tomo--RecordPopup--finalizeAnimation2");
            // A 0.1 s tween from 1 to 1 plus a direct localScale set snap the star to its final
            // look, overriding a reveal still in progress.
            elements.FirstStarAlpha.ResetToBeginning();
			elements.FirstStarAlpha.from = 1f;
			elements.FirstStarAlpha.to = 1f;
			elements.FirstStarAlpha.duration = 0.1f;
			elements.FirstStarAlpha.PlayForward();

			elements.FirstStarScale.ResetToBeginning();
			elements.FirstStarScale.from = Vector3.one;
			elements.FirstStarScale.to = Vector3.one;
			elements.FirstStarScale.duration = 0.1f;
			elements.FirstStarScale.transform.localScale = Vector3.one;
		}
		if ( points >= twoStarThreshol ) {
            Debug.Log("tomo--RecordPopup--finalizeAnimation2");
            elements.SecondStarAlpha.ResetToBeginning();
			elements.SecondStarAlpha.from = 1f;
			elements.SecondStarAlpha.to = 1f;
			elements.SecondStarAlpha.duration = 0.1f;
			elements.SecondStarAlpha.PlayForward();

			elements.SecondStarScale.ResetToBeginning();
			elements.SecondStarScale.from = Vector3.one;
			elements.SecondStarScale.to = Vector3.one;
			elements.SecondStarScale.duration = 0.1f;
			elements.SecondStarScale.transform.localScale = Vector3.one;
		}
		if ( points >= threeStarThreshold ) {
            Debug.Log("tomo--RecordPopup--finalizeAnimation3");
            elements.ThirdStarAlpha.ResetToBeginning();
			elements.ThirdStarAlpha.from = 1f;
			elements.ThirdStarAlpha.to = 1f;
			elements.ThirdStarAlpha.duration = 0.1f;
			elements.ThirdStarAlpha.PlayForward();

			elements.ThirdStarScale.ResetToBeginning();
			elements.ThirdStarScale.from = Vector3.one;
			elements.ThirdStarScale.to = Vector3.one;
			elements.ThirdStarScale.duration = 0.1f;
			elements.ThirdStarScale.transform.localScale = Vector3.one;
		}
		
		// Sum of all three star awards, the same value shakeThirdStar reaches.
		currentGems = gemAwardFirstStar + gemAwardSecondStar + gemAwardThirdStar;
		elements.gemsValue.text = "+ " + currentGems;

		currentGold = goldAward;
		elements.goldValue.text = "+ " + currentGold;
        Debug.Log("tomo--RecordPopup--finalizeAnimation--showRewardPopup" + showRewardPopup + "金币数" + rewardInGold);
        if (showRewardPopup)
        {
            elements.rewardPopup.showReward(rewardInGold, rewardValue);
        }
	}

	/// <summary>
	/// Main menu, restart, return and close follow show; the Facebook and Twitter buttons are
	/// always hidden, and the share group is scaled to zero when showing.
	/// </summary>
	void showButtons(bool show) {
        Debug.Log("tomo-RecordPopup--ShowButtons");
		elements.MainMenuAnimation.Animate(show,forceFastshow);
		elements.RestartAnimation.Animate(show,forceFastshow);
		elements.ReturnAnimation.Animate(show,forceFastshow);
        


		if ( show ) {
			elements.ShareWithFriends.transform.localScale = Vector3.zero;

		}
		elements.FacebookAnimation.Animate(false,forceFastshow);
		elements.TwitterAnimation.Animate(false,forceFastshow);


        elements.CloseAnimation.Animate(show, forceFastshow);
	}

	bool everyplayFinished = false;	 

	/// <summary>
	/// Runs once per showing because of firstStarShown: fades in over 0.75 s while shrinking from
	/// 100 times to normal size over 0.5 s, and when the scale tween ends it sends shakeFirstStar
	/// to this GameObject.
	/// </summary>
	void showFirstStar() {
		if ( firstStarShown ) {
			return;
		}
		SoundManager.PlaySFX("star_impact", false, 0f, 1f, 1f);
		firstStarShown = true;
		elements.FirstStarAlpha.ResetToBeginning();
		elements.FirstStarAlpha.from = 0;
		elements.FirstStarAlpha.to = 1;
		if ( forceFastshow ) {
			elements.FirstStarAlpha.duration = 0.1f;
		} else {
			elements.FirstStarAlpha.duration = 0.75f;
		}

		
		elements.FirstStarAlpha.PlayForward();
		
		elements.FirstStarScale.ResetToBeginning();
		elements.FirstStarScale.from = Vector3.one * TWEEN_SCALE_FROM;
		elements.FirstStarScale.to = Vector3.one;
		if ( forceFastshow ) {
			elements.FirstStarScale.duration = 0.1f;
		} else {
			elements.FirstStarScale.duration = 0.5f;
		}

		
		elements.FirstStarScale.eventReceiver = gameObject;
		elements.FirstStarScale.callWhenFinished = "shakeFirstStar";
		elements.FirstStarScale.PlayForward();
	}
	void showSecondStar() {
		if ( secondStarShown ) {
			return;
		}
		// The last sound argument rises from 1 to 1.25 to 1.5 across the three stars.
		SoundManager.PlaySFX("star_impact", false, 0f, 1f, 1.25f);
		secondStarShown = true;
		elements.SecondStarAlpha.ResetToBeginning();
		elements.SecondStarAlpha.from = 0;
		elements.SecondStarAlpha.to = 1;
		if ( forceFastshow ) {
			elements.SecondStarAlpha.duration = 0.1f;
		} else {
			elements.SecondStarAlpha.duration = 0.75f;
		}

		
		elements.SecondStarAlpha.PlayForward();
		
		elements.SecondStarScale.ResetToBeginning();
		elements.SecondStarScale.from = Vector3.one * TWEEN_SCALE_FROM;
		elements.SecondStarScale.to = Vector3.one;
		if ( forceFastshow ) {
			elements.SecondStarScale.duration = 0.1f;
		} else {
			elements.SecondStarScale.duration = 0.5f;
		}

		
		elements.SecondStarScale.eventReceiver = gameObject;
		elements.SecondStarScale.callWhenFinished = "shakeSecondStar";
		elements.SecondStarScale.PlayForward();
	}
	void showThirdStar() {
		if ( thirdStarShown ) {
			return;
		}
		SoundManager.PlaySFX("star_impact", false, 0f, 1f, 1.5f);
		thirdStarShown = true;
		elements.ThirdStarAlpha.ResetToBeginning();
		elements.ThirdStarAlpha.from = 0;
		elements.ThirdStarAlpha.to = 1;
		if ( forceFastshow ) {
			elements.ThirdStarAlpha.duration = 0.1f;
		} else {
			elements.ThirdStarAlpha.duration = 0.75f;
		}

		
		elements.ThirdStarAlpha.PlayForward();
		
		elements.ThirdStarScale.ResetToBeginning();
		elements.ThirdStarScale.from = Vector3.one * TWEEN_SCALE_FROM;
		elements.ThirdStarScale.to = Vector3.one;
		if ( forceFastshow ) {
			elements.ThirdStarScale.duration = 0.1f;
		} else {
			elements.ThirdStarScale.duration = 0.5f;
		}

		
		elements.ThirdStarScale.eventReceiver = gameObject;
		elements.ThirdStarScale.callWhenFinished = "shakeThirdStar";
		elements.ThirdStarScale.PlayForward();
	}


	/// <summary>
	/// Called when the first star's scale tween ends. Adds an Animation to the star's parent if
	/// missing, plays the shake clip at double speed, sets the gem label to the first award and
	/// plays the label parent's Animation, which must exist.
	/// </summary>
	public void shakeFirstStar() {
		Animation animation = elements.FirstStarScale.transform.parent.gameObject.GetComponent<Animation>();
		if ( animation == null ) {
			animation = elements.FirstStarScale.transform.parent.gameObject.AddComponent<Animation>();
		}
		
		animation.AddClip(elements.shakeClip, "shake");
		animation["shake"].speed = 2;
		animation.Play("shake");
		currentGems = gemAwardFirstStar;
		elements.gemsValue.text = "+ " + currentGems;
		
		elements.gemsValue.transform.parent.GetComponent<Animation>().Play();
	}
	/// <summary>
	/// The gem label shows the running sum: awards of 1 and 2 give "+ 3".
	/// </summary>
	public void shakeSecondStar() {
		Animation animation = elements.SecondStarScale.transform.parent.gameObject.GetComponent<Animation>();
		if ( animation == null ) {
			animation = elements.SecondStarScale.transform.parent.gameObject.AddComponent<Animation>();
		}
		
		animation.AddClip(elements.shakeClip, "shake");
		animation["shake"].speed = 2;
		animation.Play("shake");
		currentGems = gemAwardFirstStar + gemAwardSecondStar;
		elements.gemsValue.text = "+ " + currentGems;
		
		elements.gemsValue.transform.parent.GetComponent<Animation>().Play();
	}
	/// <summary>
	/// The full sum of all three awards, matching finalizeAnimation.
	/// </summary>
	public void shakeThirdStar() {
		Animation animation = elements.ThirdStarScale.transform.parent.gameObject.GetComponent<Animation>();
		if ( animation == null ) {
			animation = elements.ThirdStarScale.transform.parent.gameObject.AddComponent<Animation>();
		}
		
		animation.AddClip(elements.shakeClip, "shake");
		animation["shake"].speed = 2;
		animation.Play("shake");
		currentGems = gemAwardFirstStar + gemAwardSecondStar + gemAwardThirdStar;
		elements.gemsValue.text = "+ " + currentGems;
		
		elements.gemsValue.transform.parent.GetComponent<Animation>().Play();
	}
	/// <summary>
	/// Starts the sequence without animating the panel, changing fast mode or using a replayer,
	/// since everyPlayOn is cleared.
	/// </summary>
	public void showPopup(bool show)  {
        Debug.Log("tomo--RecordPopup--showPopup:" + show);
        if (show)
        {
            everyPlayOn = false;
            StartCoroutine(countPoints(1));
        }
        else
        {
            if (epReplayer != null && everyPlayOn)
            {
                epReplayer.hideReplayer();
            }
            resetAnimations();
        }

		
	}
	
	public void showPopup(bool show, EveryplayReplayer replayer) {
        Debug.Log("tomo--RecordPopup--showPopup2:" + show);
		forceFastshow = false;
		// Opens or closes the popup panel with show, as forceShowPopup does.
		recordPopup.Animate(show);
		
		if ( show ) {
			epReplayer = replayer;
			// everyPlayOn decides whether finalizeAnimation and hiding drive the replayer for this
			// showing.
			everyPlayOn = EveryplayController.Instance.isRecordingAndReturnThumbnail();
			StartCoroutine(countPoints(1));
		} else {
			StaticHelpers.Log("RecordPopup hides replayer");
			if(epReplayer != null && everyPlayOn) {
				epReplayer.hideReplayer();
			}
			resetAnimations();
		}
	}
	
	public void forceShowPopup(bool show)  {
        Debug.Log("tomo--RecordPopup--forceShowPopup:" + show);
        // Fast mode makes countPoints run every stage in one frame and finalize at once.
        forceFastshow = true;
		recordPopup.Animate(show);
		if ( show ) {
			StartCoroutine(countPoints(1));
		} else {
			if(epReplayer != null&&everyPlayOn) {
				epReplayer.hideReplayer();
			}
			resetAnimations();
		}
		
	}
	
	/// <summary>
	/// Jumps to the end if counting hasn't finished. The flag is set after finalizeAnimation, so
	/// the remaining countPoints stages skip their waits.
	/// </summary>
	public void forceFastShow() {
		if ( !finalized&&!forceFastshow ) {
			pointCounter = false;
			finalizeAnimation();
			forceFastshow = true;
		}		
	}

	/// <summary>
	/// Returns the popup to its empty, hidden state. breakCounting stops a running countPoints, and
	/// pointCounter the count in Update. timeForPointCounter is set to 0, so setRecordData must run
	/// before the next showing.
	/// </summary>
	private void resetAnimations() {
        Debug.Log("tomo--RecordPopup--resetAnimations");
        finalized = false;
        pointCounter = false;
		everyplayFinished = false;
		forceFastshow = false;
		everyPlayOn = false;
        loopAudioTimmer = 0f;
        breakCounting = true;
        showRewardPopup = false;
        rewardInGold = true;
        rewardValue = 0;
        elements.FirstStarAlpha.GetComponent<UISprite>().alpha = 0f;
		elements.SecondStarAlpha.GetComponent<UISprite>().alpha = 0f;
		elements.ThirdStarAlpha.GetComponent<UISprite>().alpha = 0f;
		
		points = 0;
		currentPoints = 0;
		currentGold = 0;
		currentGems = 0;
		timeStep = 0;
		goldStep = 0;
		goldAward = 0;
		gemAwardFirstStar = 0;
		gemAwardSecondStar = 0;
		gemAwardThirdStar = 0;
		
		firstStarShown = false;
		secondStarShown = false;
		thirdStarShown = false;
		// Closes the stage panels opened by countPoints; showButtons hides the buttons.
		elements.BackgroundAnimation.Animate(false);
		elements.StarsAnimation.Animate(false);
		elements.GemAnimation.Animate(false);
		elements.GoldAnimation.Animate(false);
		showButtons(false);
		
		elements.TotalPoints.text = string.Empty;
		elements.goldValue.text = string.Empty;
		elements.gemsValue.text = string.Empty;
		timeForPointCounter = 0;
	}
    public void hideRewardPopup()
    {
        elements.rewardPopup.closeRewardPanel();
    }

    /// <summary>
    /// Hides child objects found at fixed paths under this transform and scales the reward panel to
    /// zero; paths that aren't found are skipped.
    /// </summary>
    void Chinesization()
    {
        if (transform.Find("GUI/StaticElements/Background/BackgroundAnimation/GUI/Share")){
            transform.Find("GUI/StaticElements/Background/BackgroundAnimation/GUI/Share").gameObject.SetActive(false);
        }
        if (transform.Find("GUI/StaticElements/Background/BackgroundAnimation/GUI/ShareWith"))
        {
            transform.Find("GUI/StaticElements/Background/BackgroundAnimation/GUI/ShareWith").gameObject.SetActive(false);
        }
        if (transform.Find("GUI/RewardPanel"))
        {
            transform.Find("GUI/RewardPanel").gameObject.SetActive(false);
            transform.Find("GUI/RewardPanel").transform.localScale = Vector3.zero;
        }
    }


}

/*
 * Shows short-lived on-screen text and updates the score, timer and resource labels. Each small,
 * medium or big label fades and grows in, and its scale tween then calls the matching fade-out
 * method by name. Big labels also pass through a queue sorted by ascending priority value, and
 * index 0 is the one on screen. After a big label fades, a real-time coroutine either shows the
 * next entry or frees the slot, and a new big label cancels whichever coroutine is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class LabelController : MonoBehaviour
{
	/// <summary>
	/// Durations are in seconds, and each delay constant is how long a label holds at full opacity
	/// before fading out: small 0, medium 1.5, big 3.
	/// </summary>
	private const float SMALL_LABEL_ALPHA_DURATION = 0.5f;
	private const float SMALL_LABEL_SCALE_DURATION = 0.5f;
	private const float SMALL_LABEL_DELAY_DURATION = 0;

	private const float MEDIUM_LABEL_ALPHA_DURATION = 0.5f;
	private const float MEDIUM_LABEL_SCALE_DURATION = 0.5f;
	private const float MEDIUM_LABEL_DELAY_DURATION = 1.5f;

	private const float BIG_LABEL_ALPHA_DURATION = 0.5f;
	private const float BIG_LABEL_SCALE_DURATION = 0.5f;
	private const float BIG_LABEL_DELAY_DURATION = 3;

	private const float COUNTER_ALPHA_DURATION = 0.75f;
	private const float COUNTER_SCALE_DURATION = 0.5f;

	public GUIElement elements;
	
	/// <summary>
	/// Pending big labels sorted by Priority, lowest first; while bigLabelVisible is true, index 0
	/// is the label on screen.
	/// </summary>
	private List<LabelsPriority> bigLabelPriority;
	private bool bigLabelVisible;
	
	// Use this for initialization
	void Start ()
	{
		bigLabelPriority = new List<LabelsPriority>();
		bigLabelVisible = false;
		
		elements.PointsLabel.text = elements.PointsLabel.text.Replace("points","分数");
		
		OnPrintName();
	}
	
	#region Animations
	public void updateSmallLabel(string text)
	{
		updateSmallLabel(text, Color.white);
	}

	public void updateSmallLabel(string text, Color color)
	{
		Debug.Log("trace--LabelController--updateSmallLabel:" + text);
		elements.smallLabel.color = color;
		elements.smallLabel.text = text;

		// Restarts the fade-in from 0 to 1 over 0.5 s, cutting off any fade still running from
		// earlier text.
		elements.smallLabelAlpha.ResetToBeginning ();
		elements.smallLabelAlpha.from = 0;
		elements.smallLabelAlpha.to = 1;
		elements.smallLabelAlpha.duration = SMALL_LABEL_ALPHA_DURATION;
		elements.smallLabelAlpha.PlayForward ();

		elements.smallLabelScale.ResetToBeginning ();
		elements.smallLabelScale.from = Vector3.one * 0.5f;
		elements.smallLabelScale.to = Vector3.one;
		elements.smallLabelScale.duration = SMALL_LABEL_SCALE_DURATION;
		// When the grow from half size to full size ends, the tween calls fadeSmallLabelOut on
		// this object by name, so renaming that method breaks the chain.
		elements.smallLabelScale.eventReceiver = gameObject;
		elements.smallLabelScale.callWhenFinished = "fadeSmallLabelOut";
		elements.smallLabelScale.PlayForward ();
	}

	/// <summary>
	/// Clears the scale tween's callback so the fade-out is not triggered again until the next
	/// update sets it.
	/// </summary>
	public void fadeSmallLabelOut()
	{
		elements.smallLabelAlpha.ResetToBeginning ();
		elements.smallLabelAlpha.from = 1;
		elements.smallLabelAlpha.to = 0;
		elements.smallLabelAlpha.duration = SMALL_LABEL_ALPHA_DURATION;
		elements.smallLabelAlpha.delay = SMALL_LABEL_DELAY_DURATION;
		elements.smallLabelScale.eventReceiver = null;
		elements.smallLabelScale.callWhenFinished = string.Empty;
		elements.smallLabelAlpha.PlayForward ();
		// Sets full opacity directly so the label stays visible while the fade-out waits out its
		// delay.
		elements.smallLabel.alpha = 1;
	}

	public void updateMediumLabel(string text)
	{
		updateMediumLabel(text, Color.white);
	}

	public void updateMediumLabel(string text, Color color)
	{
		Debug.Log("trace--LabelController--updateMediumLabel:" + text);
		elements.mediumLabel.color = color;
		elements.mediumLabel.text = text;

		elements.mediumLabelAlpha.ResetToBeginning ();
		elements.mediumLabelAlpha.from = 0;
		elements.mediumLabelAlpha.to = 1;
		elements.mediumLabelAlpha.duration = MEDIUM_LABEL_ALPHA_DURATION;
		elements.mediumLabelAlpha.PlayForward ();

		elements.mediumLabelScale.ResetToBeginning ();
		elements.mediumLabelScale.from = Vector3.one * 0.5f;
		elements.mediumLabelScale.to = Vector3.one;
		elements.mediumLabelScale.duration = MEDIUM_LABEL_SCALE_DURATION;
		elements.mediumLabelScale.eventReceiver = gameObject;
		elements.mediumLabelScale.callWhenFinished = "fadeMediumLabelOut";
		elements.mediumLabelScale.PlayForward ();
	}

	public void fadeMediumLabelOut()
	{
		elements.mediumLabelAlpha.ResetToBeginning ();
		elements.mediumLabelAlpha.from = 1;
		elements.mediumLabelAlpha.to = 0;
		elements.mediumLabelAlpha.duration = MEDIUM_LABEL_ALPHA_DURATION;
		elements.mediumLabelAlpha.delay = MEDIUM_LABEL_DELAY_DURATION;
		elements.mediumLabelScale.eventReceiver = null;
		elements.mediumLabelScale.callWhenFinished = string.Empty;
		elements.mediumLabelAlpha.PlayForward ();
		elements.mediumLabel.alpha = 1;
	}

	/// <summary>
	/// Uses LABEL_PRIOTITY_LOW, the largest value, so this text waits behind any big label already
	/// showing.
	/// </summary>
	public void updateBigLabel(string text)
	{
		updateBigLabel(text, Color.white);
	}

	/// <summary>
	/// Shows or queues a big label, and a lower value is more important. While a label shows, an
	/// entry whose value is not below the head's is appended and re-sorted; OrderBy is stable, so
	/// equal values keep arrival order. A lower value overwrites the head and shows at once.
	/// Example: COMBO (20) on screen, LOW (40) waits, TIME_CHALLENGE_COUNTER (10) takes over.
	/// </summary>
	public void updateBigLabel(string text, Color color, int priority = LabelsPriority.LABEL_PRIOTITY_LOW)
	{
		if (bigLabelVisible && bigLabelPriority.Count > 0)
		{
			if (bigLabelPriority[0].Priority <= priority)
			{
				bigLabelPriority.Add(new LabelsPriority(priority, text, color));
				bigLabelPriority = bigLabelPriority.OrderBy(x => x.Priority).ToList();
				return;
			}
			else
			{
				bigLabelPriority[0] = new LabelsPriority(priority, text, color);
			}
		}

		if (bigLabelPriority.Count == 0)
		{
			bigLabelPriority.Add(new LabelsPriority(priority, text, color));
		}

		animateBigLabel(bigLabelPriority[0].Text, bigLabelPriority[0].Color);

		bigLabelVisible = true;

		// Both coroutines were started by name, so they can be stopped by name; this cancels the
		// previous label's pending advance or slot reset, because the new animation schedules its
		// own.
		StopCoroutine("takeNextLabel");
		StopCoroutine("changeBigLabelVisible");
	}

	public void animateBigLabel(string text, Color color)
	{
		Debug.Log("trace--LabelController--animateBigLabel:" + text);
		elements.bigLabel.color = color;
		elements.bigLabel.text = text;

		elements.bigLabelAlpha.ResetToBeginning ();
		elements.bigLabelAlpha.from = 0;
		elements.bigLabelAlpha.to = 1;
		elements.bigLabelAlpha.duration = BIG_LABEL_ALPHA_DURATION;
		elements.bigLabelAlpha.PlayForward ();

		elements.bigLabelScale.ResetToBeginning ();
		elements.bigLabelScale.from = Vector3.one * 0.5f;
		elements.bigLabelScale.to = Vector3.one;
		elements.bigLabelScale.duration = BIG_LABEL_SCALE_DURATION;
		elements.bigLabelScale.eventReceiver = gameObject;
		elements.bigLabelScale.callWhenFinished = "fadeBigLabelOut";
		elements.bigLabelScale.PlayForward ();
	}

	/// <summary>
	/// Runs when the big scale tween ends: it holds 3 s, fades for 0.5 s, then hands over to
	/// takeNextLabel while the queue has entries, or to changeBigLabelVisible if it is empty. The
	/// head is still the label on screen here.
	/// </summary>
	public void fadeBigLabelOut()
	{
		elements.bigLabelAlpha.ResetToBeginning ();
		elements.bigLabelAlpha.from = 1;
		elements.bigLabelAlpha.to = 0;
		elements.bigLabelAlpha.duration = BIG_LABEL_ALPHA_DURATION;
		elements.bigLabelAlpha.delay = BIG_LABEL_DELAY_DURATION;
		elements.bigLabelScale.eventReceiver = null;
		elements.bigLabelScale.callWhenFinished = string.Empty;
		elements.bigLabelAlpha.PlayForward ();
		elements.bigLabel.alpha = 1;

		if (bigLabelPriority.Count > 0)
		{
			StartCoroutine("takeNextLabel");
		}
		else
		{
			StartCoroutine("changeBigLabelVisible");
		}
	}

	/// <summary>
	/// Waits 0.5 + 0.5 + 3 = 4 s of real time, which Time.timeScale does not affect, then frees the
	/// slot so the next big label shows at once.
	/// </summary>
	private IEnumerator changeBigLabelVisible() 
	{
		float initTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < BIG_LABEL_SCALE_DURATION + BIG_LABEL_ALPHA_DURATION + BIG_LABEL_DELAY_DURATION + initTime)
		{
			yield return null;
		}
		bigLabelVisible = false;
	}
	
	/// <summary>
	/// Waits 2 × 0.5 + 3 = 4 s of real time, then drops the head that was on screen and shows the
	/// new head, whose own fade-out repeats the cycle.
	/// </summary>
	private IEnumerator takeNextLabel() 
	{
		float initTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < 2 * BIG_LABEL_ALPHA_DURATION + BIG_LABEL_DELAY_DURATION + initTime)
		{
			yield return null;
		}
		// The queue can be emptied in the meantime, for example by showCounter.
		if (bigLabelPriority.Count > 0)
			bigLabelPriority.RemoveAt(0);
		if (bigLabelPriority.Count > 0)
		{
			Debug.Log("trace--LabelController--takeNextLabel==" + bigLabelPriority[0].Text);
			animateBigLabel(bigLabelPriority[0].Text, bigLabelPriority[0].Color);
		}
		else
		{
			bigLabelVisible = false;
		}
	}

	/// <summary>
	/// Takes over the big label slot for a counter value: it discards queued labels, shrinks the
	/// text from 20 times size to normal over 0.5 s and fades it in over 0.75 s.
	/// </summary>
	public void showCounter(string counterValue)
	{
		bigLabelVisible = true;
		if (bigLabelPriority.Count > 0)
		{
			bigLabelPriority.RemoveRange(0, bigLabelPriority.Count);
		}

		Debug.Log("trace--LabelController--showCounter:" + counterValue);
		elements.bigLabel.color = Color.white;
		elements.bigLabel.text = counterValue;

		elements.bigLabelAlpha.ResetToBeginning ();
		elements.bigLabelAlpha.from = 0;
		elements.bigLabelAlpha.to = 1;
		// Zero delay is needed because fadeBigLabelOut leaves the alpha tween with a 3 s delay.
		elements.bigLabelAlpha.delay = 0;
		elements.bigLabelAlpha.duration = COUNTER_ALPHA_DURATION;
		elements.bigLabelAlpha.PlayForward ();

		elements.bigLabelScale.ResetToBeginning ();
		elements.bigLabelScale.from = Vector3.one * 20;
		elements.bigLabelScale.to = Vector3.one;
		elements.bigLabelScale.delay = 0;
		elements.bigLabelScale.duration = COUNTER_SCALE_DURATION;
		elements.bigLabelScale.PlayForward ();
	}
	#endregion

	#region Points
	public void updatePoints(int total)
	{
		// The total follows the localized text for the "points" key with no separator.
		elements.PointsLabel.text = Localization.Get("points") + total;
	}

	public void updatePoints(int total, int added)
	{
		elements.PointsLabel.text = Localization.Get("points") + total;
	}

	public void updateTimer(string formattedTime, Color color)
	{
		elements.TimerLabel.color = color;
		elements.TimerLabel.text = formattedTime;
	}
	#endregion

	#region Resources
	/// <summary>
	/// Shows the gain as "+added", so 15 becomes "+15", then floats it up.
	/// </summary>
	public void updateGold(int total, int added)
	{
		elements.ResourcesGoldLabel.text = total.ToString();
		elements.ResourcesGoldAddedLabel.text = "+" + added;
		animateGoldAddedLabel();
	}

	public void updateGems(int total, int added)
	{
		elements.ResourcesGemsLabel.text = total.ToString();
		elements.ResourcesGemsAddedLabel.text = "+" + added;
		animateGemAddedLabel();
	}

	public void setResources(int totalGold, int totalGems)
	{
		elements.ResourcesGoldLabel.text = totalGold.ToString();
		elements.ResourcesGemsLabel.text = totalGems.ToString();
	}

	/// <summary>
	/// Fades the gain label out while moving it 60 units up over 1 s; both tweens restart, so a
	/// quick second gain restarts the popup.
	/// </summary>
	private void animateGoldAddedLabel()
	{
		elements.ResourcesGoldAddedAlpha.ResetToBeginning ();
		elements.ResourcesGoldAddedAlpha.from = 1;
		elements.ResourcesGoldAddedAlpha.to = 0;
		elements.ResourcesGoldAddedAlpha.duration = 1;
		elements.ResourcesGoldAddedAlpha.PlayForward ();

		elements.ResourcesGoldAddedPosition.ResetToBeginning ();
		elements.ResourcesGoldAddedPosition.from = Vector3.zero;
		elements.ResourcesGoldAddedPosition.to = new Vector3(0,60,0);
		elements.ResourcesGoldAddedPosition.duration = 1;
		elements.ResourcesGoldAddedPosition.PlayForward ();
	}

	private void animateGemAddedLabel()
	{
		elements.ResourcesGemsAddedAlpha.ResetToBeginning ();
		elements.ResourcesGemsAddedAlpha.from = 1;
		elements.ResourcesGemsAddedAlpha.to = 0;
		elements.ResourcesGemsAddedAlpha.duration = 1;
		elements.ResourcesGemsAddedAlpha.PlayForward ();
		
		elements.ResourcesGemsAddedPosition.ResetToBeginning ();
		elements.ResourcesGemsAddedPosition.from = Vector3.zero;
		elements.ResourcesGemsAddedPosition.to = new Vector3(0,60,0);
		elements.ResourcesGemsAddedPosition.duration = 1;
		elements.ResourcesGemsAddedPosition.PlayForward ();
	}
	#endregion

	#region Tools
        private void OnPrintName() {
            for (int i = 0; i < bigLabelPriority.Count; i++) {
                Debug.Log("trace--LabelController--animateText:" + bigLabelPriority[i].Text);
            }
        }
	#endregion
}

public class LabelsPriority 
{
	/// <summary>
	/// Lower values show first: the counter (10) outranks combos (20), interactions (30) and the
	/// default (40).
	/// </summary>
	public const int LABEL_PRIOTITY_TIME_CHALLENGE_COUNTER = 10;
	public const int LABEL_PRIOTITY_COMBO = 20;
	public const int LABEL_PRIOTITY_INTERACTION = 30;
	public const int LABEL_PRIOTITY_LOW = 40;
	
	private int priority;
	public int Priority
	{
		get { return priority; }
	}
	
	private string text;
	public string Text
	{
		get { return text; }
	}
	
	private Color color;
	public Color Color
	{
		get { return color; }
	}
	
	public LabelsPriority(int priority, string text)
	{
		this.priority = priority;
		this.text = text;
		this.color = Color.white;
	}
	
	public LabelsPriority(int priority, string text, Color color)
	{
		this.priority = priority;
		this.text = text;
		this.color = color;
	}
}

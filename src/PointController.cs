/*
 * Keeps the running score for the active level and forwards every change to an optional
 * GameGUIController. In a time challenge, points accumulate; outside one, each plain award
 * replaces the shown score. createActiveTimeChallengeData must run before
 * saveAndGetTimeChallengeFinishedData: it snapshots gold, gems, the stored record and the stored
 * stars. The finishing call compares the current values against that snapshot to fill in collected
 * amounts, stars, gem rewards, gold reward and the record flag, then resets the score to zero.
 * Combo methods add to the score in either mode and show combo labels.
 */
using UnityEngine;

public class PointController : MonoBehaviour {
	private static PointController instance;
	private int currentPoints;
	
	TimeChallengeData activeTimeChallengeData;
	public GameGUIController guiController;
	
	public static bool showTotalPointsForCombos = true; 
	/// <summary>
	/// Lazily resolves the singleton. It reuses a scene object named "PointController", adds the
	/// component to it if missing, or creates that object. Unity's overloaded bool test also treats
	/// a destroyed instance as missing.
	/// </summary>
	public static PointController Instance {
		get {
			if (!instance) {
				GameObject pc = GameObject.Find("PointController");
				if (pc) {
					PointController points1 = pc.GetComponent<PointController>();
					if (points1 != null) {
						instance = points1;
					} else {
						instance = pc.AddComponent<PointController>();
					}
				} else {
					// we need to create a new GameObject called PointController
					pc = new GameObject("PointController");
					instance = pc.AddComponent<PointController>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Starts a challenge with a fresh data object and a zero score, recording the starting
	/// currency and the level's stored record and stars for later comparison.
	/// </summary>
	public void createActiveTimeChallengeData() {
		if(activeTimeChallengeData == null) {
			activeTimeChallengeData = new TimeChallengeData();
		} else {
			activeTimeChallengeData = null;
			activeTimeChallengeData = new TimeChallengeData();
		}
		
		currentPoints = 0;
		if(guiController != null) {
			guiController.updatePoints(0);	
		}
		
		activeTimeChallengeData.startGold = GameplayResources.Instance.Gold;
		activeTimeChallengeData.startGems = GameplayResources.Instance.Gems;
		
		activeTimeChallengeData.previousRecord = Levels.Instance.getActiveLevelData().levelPrefs.record;	
		activeTimeChallengeData.previousStarsReceived = Levels.Instance.getActiveLevelData().levelPrefs.stars;	
	}

	/// <summary>
	/// Throws a null reference if no challenge data was created first. Returns the same object it
	/// filled, so callers keep the results after the score has been reset.
	/// </summary>
	public TimeChallengeData saveAndGetTimeChallengeFinishedData() {
		
		SocialControllerPro.Instance.setLastTimeChallengePoints(currentPoints);
		
		activeTimeChallengeData.collectedGems = GameplayResources.Instance.Gems - activeTimeChallengeData.startGems;
		activeTimeChallengeData.collectedGold = GameplayResources.Instance.Gold - activeTimeChallengeData.startGold;
		activeTimeChallengeData.score = currentPoints;
		
		// Thresholds are checked from highest down, so a score that meets several tiers gets the
		// highest one.
		if(currentPoints >= Levels.Instance.getActiveLevelData().pointsThreeStar) {
			activeTimeChallengeData.starsReceived = 3;
		}
		else if(currentPoints >= Levels.Instance.getActiveLevelData().pointsTwoStar) {
			activeTimeChallengeData.starsReceived = 2;
		}
		else if(currentPoints >= Levels.Instance.getActiveLevelData().pointsOneStar) {
			activeTimeChallengeData.starsReceived = 1;
		} else {
			activeTimeChallengeData.starsReceived = 0;
		}
		
		// When points-per-gold is zero the formula is skipped, leaving the reward at its prior
		// value, which is zero on a freshly created object.
		if(Levels.Instance.getActiveLevelData().pointsForOneGold != 0) {
			// Integer math runs left to right and is scaled by a random 75 to 125 percent. With
			// 1200 points, a start of 200 and 100 points per gold, 1000/100 gives 10, then
			// 10*75/100 gives 7, up to 10*125/100 giving 12.
			activeTimeChallengeData.goldReceivedForStars = (currentPoints - Levels.Instance.getActiveLevelData().pointsStartGivingGold) / Levels.Instance.getActiveLevelData().pointsForOneGold * (75 + UnityEngine.Random.Range(0, 51)) / 100;
		}
		
		
		// Scores below the start threshold give a negative result, which is clamped here to zero.
		if(activeTimeChallengeData.goldReceivedForStars < 0) {
			activeTimeChallengeData.goldReceivedForStars = 0;
		}
		
		// Gems are granted only for tiers newly crossed. Going from 1 stored star to 3 grants the
		// two-star and three-star gems but not the one-star gems.
		if(activeTimeChallengeData.starsReceived > activeTimeChallengeData.previousStarsReceived) {
			if(activeTimeChallengeData.starsReceived >= 1 && activeTimeChallengeData.previousStarsReceived < 1) {
				activeTimeChallengeData.gemsReceived1Star = Levels.Instance.getActiveLevelData().gemsOneStar;	
			}
			if(activeTimeChallengeData.starsReceived >= 2 && activeTimeChallengeData.previousStarsReceived < 2) {
				activeTimeChallengeData.gemsReceived2Star = Levels.Instance.getActiveLevelData().gemsTwoStar;	
			}
			if(activeTimeChallengeData.starsReceived >= 3 && activeTimeChallengeData.previousStarsReceived < 3) {
				activeTimeChallengeData.gemsReceived3Star = Levels.Instance.getActiveLevelData().gemsThreeStar;	
			}
		}
		
		// Only a strictly higher score counts as a record; matching the previous record does not.
		if(currentPoints > activeTimeChallengeData.previousRecord) {
			//New record
			activeTimeChallengeData.recordAchieved = true;
		} else {
			activeTimeChallengeData.recordAchieved = false;
		}
		
		currentPoints = 0;
		if(guiController != null) {
			guiController.updatePoints(0);	
		}
		
		
		return activeTimeChallengeData;
	}

	/// <summary>
	/// Outside a time challenge the award also goes to the free-play totals, and the score becomes
	/// this single award rather than a sum. Negative results are clamped to zero.
	/// </summary>
	public void addPoints(int points) {
		if(GameState.Instance.timeChallenge) {
			currentPoints += points;
		} else {
			GeneralStatsCounter.Instance.addTotalPointsFreePlay(points);
			
			currentPoints = points;
		}
		if(currentPoints < 0) {
			currentPoints = 0;
		}
		if(guiController != null) {
			guiController.updatePoints(currentPoints);	
		}
	}

	public void addPoints(int points, string objectName) {
		addPoints(points, objectName, Color.white);
	}
	
	/// <summary>
	/// Follows the same mode rule as the single-argument overload, with no clamp. When a GUI is
	/// attached it also shows the award with its label and color.
	/// </summary>
	public void addPoints(int points, string objectName, Color color) {
		
		if(GameState.Instance.timeChallenge) {
			currentPoints += points;
		} else {
			currentPoints = points;
		}
		
		
		if(guiController != null) {
			guiController.updatePoints(currentPoints);	
			
			Debug.Log("kelo--PointController--addPoints==" + objectName);
			
			guiController.showSinglePoints(points, objectName, color);
		}
	}
	
	/// <summary>
	/// Adds points in every mode, unlike addPoints, and shows them both as a single award and as a
	/// partial combo with its multiplier.
	/// </summary>
	public void addComboPoints(int singlePoints, int points, string objectName, string comboName, int multiplier, int maxUnits, Color partialColor, Color singleColor, bool playSound) {
		
		currentPoints += points;
		
		if(guiController != null) {
			Debug.Log("kelo--PointController--addComboPoints==" + objectName);
			guiController.updatePoints(currentPoints);	
			guiController.showSinglePoints(points, objectName, singleColor);
			guiController.showPartialComboPoints(points, comboName, multiplier, partialColor);
		}
	}
	
	/// <summary>
	/// points changes the score, while displayPoints is only what the label shows. The label
	/// includes the points line only when points is positive. The completion sound plays even when
	/// no GUI is attached.
	/// </summary>
	public void addComboFinishedPoints(int points, int displayPoints, string objectName, Color color) {
		Debug.Log("kelo--PointController--addComboFinishedPoints==" + objectName);
		currentPoints += points;
		
		if(guiController != null) {
			guiController.updatePoints(currentPoints);	
			
			if(points > 0) {
				guiController.showCompletedComboLabel(objectName + "\n" + " + " + displayPoints, color);
			} else {
				guiController.showCompletedComboLabel(objectName, color);
			}
		}
		
		float vol = SoundManager.GetPitch();
		SoundManager.PlayCappedSFX (GAMESounds.completedCombo, GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX(), vol, default(Vector3));
	}
	
	/// <summary>
	/// Shows the same value that is added.
	/// </summary>
	public void addComboFinishedPoints(int points, string objectName, Color color) {
		Debug.Log("kelo--PointController--2addComboFinishedPoints:" + objectName);
		addComboFinishedPoints(points, points, objectName, color);
	}
	
	
	public int Points {
		get {
			return currentPoints;
		}
		set {
			currentPoints = value;
		}
	}
	
}

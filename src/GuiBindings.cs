/*
 * Entry points for on-screen GUI buttons, each forwarding to the assigned InputController; only
 * jumpPressed has logic of its own, turning two presses close in time into a double jump, and the
 * force-upgrade menu exit also sets two preference flags first.
 */
using UnityEngine;

public class GuiBindings : MonoBehaviour
{
	public InputController inputController;

	public bool doubleJumpEnabled = true;

	public float doubleJumpTime = 0.3f;

	/// <summary>
	/// Starting far in the past makes the first press a single jump.
	/// </summary>
	private float lastJumpTime = -50f;

	public void jumpPressed()
	{
		float now = Time.time;
		// Example with 0.3: a press at 10.0 jumps and records 10.0; a press at 10.2 double-jumps
		// and resets the time to -50, so a third press at 10.4 is a plain jump again.
		if (this.doubleJumpEnabled && now - this.lastJumpTime < this.doubleJumpTime)
		{
			this.inputController.doubleJump();
			this.lastJumpTime = -50f;
		}
		else
		{
			this.lastJumpTime = now;
			this.inputController.jump();
		}
	}

	public void pausePressed()
	{
		this.inputController.pause();
	}

	public void shopPressed()
	{
		this.inputController.openShop();
	}

	public void interactionPressed()
	{
		this.inputController.interactionPressed();
	}

	public void hitPressed()
	{
		this.inputController.attack1();
	}

	public void boostPressed()
	{
		this.inputController.boost();
	}

	public void resumePressed()
	{
		this.inputController.resume();
	}

	public void restartPressed()
	{
		this.inputController.restartGame();
	}

	public void restartTimeChallengePressed()
	{
		this.inputController.restartTimeChallenge();
	}

	public void everyplayPressed()
	{
		this.inputController.playRecording();
	}

	public void mainMenuPressed()
	{
		this.inputController.exitToMenu();
	}

	public void mainMenuPressedWithForceCharacterUpgrade()
	{
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setTimeToUpgradeShown(true);
		this.inputController.exitToMenu();
	}

	public void doorsPressed()
	{
		this.inputController.openDoors();
	}

	public void unlockLevelPressed(int gemCost, LevelParams levelToUnlock)
	{
		this.inputController.unlockLevel(gemCost, levelToUnlock);
	}

	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		this.inputController.getTimeChallengeForThisLevel(levelRequired);
	}

	public void FBPressed()
	{
		this.inputController.FBPressed();
	}

	public void TWPressed()
	{
		this.inputController.TWPressed();
	}

}

/*
 * Single funnel between input sources and game systems: movement, jumping, camera swipes, attack
 * and boost go to MovementController, while pause, menus, level unlocks, recording, sharing and
 * shop requests go to GameflowController. Every method is a one-line pass-through with no checks,
 * so both references must be assigned before any input arrives, and GuiBindings,
 * KeyboardInputReceiver and TouchBindings call only this class rather than the two controllers.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
	public MovementController moveController;

	public GameflowController gameflowController;

	public void move(Vector2 moveDirection)
	{
		this.moveController.tryToMove(moveDirection);
	}

	public void endMove(Vector2 moveDirection)
	{
		this.moveController.endMove(moveDirection);
	}

	public void jump()
	{
		this.moveController.tryToJump();
	}

	/// <summary>
	/// Swipe deltas drive camera rotation, not movement; endSwipeWithValue passes the final delta
	/// to end it.
	/// </summary>
	public void processSwipe(Vector2 moveDirection)
	{
		this.moveController.rotateCamera(moveDirection);
	}

	public void endSwipeWithValue(Vector2 moveDirection)
	{
		this.moveController.endCameraRotation(moveDirection);
	}

	public void doubleJump()
	{
		this.moveController.tryToDoubleJump();
	}

	public void attack1()
	{
		this.moveController.attack();
	}

	public void boost()
	{
		this.moveController.tryStartBoost();
	}

	public void pause()
	{
		this.gameflowController.pauseGame();
	}

	public void resume()
	{
		this.gameflowController.resumeGame();
	}

	public void togglePause()
	{
		this.gameflowController.togglePause();
	}

	public void interactionPressed()
	{
		this.gameflowController.toggleInteraction();
	}

	public void playRecording()
	{
		this.gameflowController.playRecording();
	}

	public void restartGame()
	{
		this.gameflowController.restartLevel();
	}

	public void restartTimeChallenge()
	{
		this.gameflowController.restartTimeChallenge();
	}

	public void openDoors()
	{
		this.gameflowController.openDoors();
	}

	public void unlockLevel(int gemCost, LevelParams levelToUnlock)
	{
		this.gameflowController.unlockLevel(gemCost, levelToUnlock);
	}

	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		this.gameflowController.getTimeChallengeForThisLevel(levelRequired);
	}

	public void FBPressed()
	{
		this.gameflowController.FBPressed();
	}

	public void TWPressed()
	{
		this.gameflowController.TWPressed();
	}

	public void exitToMenu()
	{
		this.gameflowController.exitToMenu();
	}

	public void openShop()
	{
		this.gameflowController.openShop();
	}
}

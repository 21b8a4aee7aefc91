/*
 * Runs a step-by-step tutorial. Each step reveals one HUD control through the GUI controller and
 * shows localized text in an animated info box. A step advances when nextState is called or after
 * a real-time auto-skip delay. currentState picks the step and is incremented after each display,
 * so showNextState always works on the index before the increment. setGameFlowController must be
 * called first, because every step uses the GUI controller. The last step hands off to a combo
 * interaction, and finishComboTutorial starts the game and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class TutorialSingleton : MonoBehaviour 
{
	
	public static TutorialSingleton instance;
	public PanelAnimationInfo tutorialInfoBoxAnimation;
	public UILabel TutorialText;
	public UISprite BlackBackground;
	public Collider TouchLayer;
	public Renderer clockRenderer;
	
	public Transform TutorialTipPosition;
	
	
	/// <summary>
	/// Static, so once the final step runs, Instance returns null for the rest of the process, even
	/// in later scenes.
	/// </summary>
	private static bool tutorialFinished = false;
	
	private int currentState = 0;
	private const float AUTO_SKIP_AFTER = 5.0f;
	
	
	#region rollStates
	private const int SHOW_JOYSTICK = 1;
	private const int SHOW_JUMP_BUTTON = 2;
	private const int SHOW_SCRATCH_BUTTON = 3;
	private const int SHOW_BOOST_BUTTON = 4;
	private const int SHOW_INTERACTION = 5;
	private const int TIME_CHALLENGE_TUTORIAL = 6;
	private const int TUTORIAL_END = 7;
	
	#endregion
	
	private GameGUIController guiController;
	private GameflowController gameFlow;
	
	#region combo tutorial
	public Interaction comboTutorialinteraction;
	#endregion

	public static TutorialSingleton Instance
	{
		get{
			if(tutorialFinished) return null;
			
			if(instance == null)
			{
				// Looked up by GameObject name; the getter returns null when that object or its
				// component is missing.
				GameObject tutorial = GameObject.Find ("TutorialSingleton");
				if(tutorial != null)
				{
					TutorialSingleton component = tutorial.GetComponent<TutorialSingleton>();
					if(component != null)
					{
						instance = component;
					}
				}
			}
			return instance;
		}
	}
	
	public void setGameFlowController(GameflowController gameFlow){
		this.gameFlow = gameFlow;
		guiController = gameFlow.guiController;
	}
	
	/// <summary>
	/// Hides the box and shows the step for the current index before incrementing. For example,
	/// with currentState 2 the jump step is shown and currentState becomes 3.
	/// </summary>
	public void nextState(){
		
		tutorialInfoBoxAnimation.Animate(false,false);
		BlackBackground.enabled = true;
		showNextState();
		currentState ++;
	}
	
	private const float HIDE_OTHER_TIPS_TIMEOUT = 0.3f;
	public TipInvoke[] invokesToDisable;
	/// <summary>
	/// Breaks other pending tips and waits 0.3 real seconds. It then shows step 1, whose joystick
	/// text was already set at step 0.
	/// </summary>
	IEnumerator startTutorial()
	{
		for (int i = 0; i < invokesToDisable.Length; i++) 
		{
			invokesToDisable [i].breakInvoke();
		}
		float pauseTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < pauseTime + HIDE_OTHER_TIPS_TIMEOUT)
		{
			yield return null;
		}
		
		showNextState ();
		currentState++;
	}
	
	private void showNextState(){

		guiController.hideHud();
		// Step 0 only sets the joystick text and starts startTutorial. The caller then increments
		// currentState, so startTutorial later displays step 1.
		if(currentState == 0) {
			SoundManager.PlaySFX("tip");
			TutorialText.text = Localization.Get("tutorial joystick");
			tutorialInfoBoxAnimation.Animate(true,false);
			StartCoroutine("startTutorial");
			return;
		}
		
		// Cancels any pending auto-skip, so a manual advance is not followed by a second skip. The
		// string form of StopCoroutine matches the coroutines started by name here.
		StopCoroutine ("autoSkip");
		
		TouchLayer.enabled = true;
		
		switch(currentState){
		case SHOW_JOYSTICK:
			StartCoroutine ("autoSkip", AUTO_SKIP_AFTER);
			TutorialTipPosition.localPosition = Vector3.zero;
			guiController.showJoystick();
			break;
		case SHOW_JUMP_BUTTON:
			StartCoroutine ("autoSkip", AUTO_SKIP_AFTER);
			TutorialTipPosition.localPosition = Vector3.zero;
			SoundManager.PlaySFX("tip");
			TutorialText.text = Localization.Get("tutorial jump button");
			guiController.showJump();
			break;
		case SHOW_SCRATCH_BUTTON:
			StartCoroutine ("autoSkip", AUTO_SKIP_AFTER);
			TutorialTipPosition.localPosition = Vector3.zero;
			SoundManager.PlaySFX("tip");
			guiController.showScratch();
			TutorialText.text = Localization.Get("tutorial scratch button");
			break;
		case SHOW_BOOST_BUTTON:
			StartCoroutine ("autoSkip", AUTO_SKIP_AFTER);
			TutorialTipPosition.localPosition = new Vector3(-60,0,0);
			SoundManager.PlaySFX("tip");
			guiController.showBoost();
			TutorialText.text = Localization.Get("tutorial boost button");
			break;
		case SHOW_INTERACTION:
			StartCoroutine ("autoSkip", AUTO_SKIP_AFTER);
			TutorialTipPosition.localPosition = new Vector3(-60,0,0);
			SoundManager.PlaySFX("tip");
			guiController.showInteraction();
			TutorialText.text = Localization.Get("tutorial interaction");
			break;
		case TIME_CHALLENGE_TUTORIAL:
			// The time challenge step waits 15 seconds instead of AUTO_SKIP_AFTER.
			StartCoroutine ("autoSkip", 15.0f);
			TutorialTipPosition.localPosition = new Vector3(-60,0,0);
			SoundManager.PlaySFX("tip");
			clockRenderer.enabled = true;
			TutorialText.text = Localization.Get("tutorial time challenge");
			break;
		case TUTORIAL_END:
			// Returns before Animate(true), so the info box hidden by nextState stays hidden.
			tutorialFinished = true;
			clockRenderer.enabled = false;
            BlackBackground.enabled = false;
			TouchLayer.enabled = false;
			Time.timeScale = 1;
			
			comboTutorialinteraction.activateInteraction();
			return;
		}
		
		tutorialInfoBoxAnimation.Animate(true,false);
	}
	
	private IEnumerator autoSkip(float skipAfter){
		
		// Counts real time, so the delay still runs out when Time.timeScale is 0.
		float startTime = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < startTime + skipAfter){
			yield return null;
		}
		nextState();
	}
	
	/// <summary>
	/// Destroying the object also stops any coroutines still running on this component.
	/// </summary>
	public void finishComboTutorial(){
		gameFlow.actualGameStart();
		Destroy(this.gameObject);
	}
	
	
	#region Combo tutorial
	public void ComboTutorial_1()
	{
		guiController.showTip(false,true,Localization.Get("Get points by destroying items"));
	}
	
	public void ComboTutorial_2()
	{
		guiController.showTip(false,true,Localization.Get("Destroy group of objects to perform combo"));
	}
			
	public void ComboTutorial_3()
	{
		guiController.showTip(false,true,Localization.Get("Break these vases"));
	}
	#endregion
	
	
	public void disableTutorial()
	{
		Destroy (gameObject);
	}
}

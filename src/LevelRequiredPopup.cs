/*
 * Shows a message popup and keeps the LevelParams it was opened for in a public field; Awake takes
 * the PanelAnimationInfo from this same GameObject.
 */
using UnityEngine;

public class LevelRequiredPopup : MonoBehaviour
{

	private PanelAnimationInfo panelAnimation;
	public UILabel mainText;
	public LevelParams levelTimeChallenge;

	private void Awake ()
	{
		panelAnimation = GetComponent<PanelAnimationInfo> ();	
	}


	public void showPopup (string text, LevelParams levelTimeChallenge)
	{
		this.levelTimeChallenge = levelTimeChallenge;
		mainText.text = text;
		panelAnimation.Animate (true, false);		
	}

	public void closePopup ()
	{
		panelAnimation.Animate (false, false);
	}
}

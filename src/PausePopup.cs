/*
 * Animates the pause menu's five parts in and out together. On each show it sets the y of the
 * restart, main menu and return buttons by the flag passed in. Start records the restart button's
 * scene y as the flag-on height and sets the Pause label's text.
 */
using System;
using UnityEngine;

public class PausePopup : MonoBehaviour
{
	private float everyPlayOnButtonsY;
	private bool everyPlayOn;
	public GUIElements elements;
	
	/// <summary>
	/// Must run before the first showPopup(true, true); until then the stored height is zero, the
	/// same as the flag-off layout.
	/// </summary>
	void Start ()
	{
		everyPlayOnButtonsY = elements.restartPosition.localPosition.y;
		Chinesization ();
	}

	public void showPopup (bool show, bool everyPlayOn)
	{

		if (show) {
			Debug.Log("lordetec--PausePopup--ShowPopup打开暂停界面");
			this.everyPlayOn = everyPlayOn;
			// Only y changes, and x and z are kept: if restart starts at y -80, the flag puts all
			// three buttons at -80, otherwise at 0. Hiding leaves positions as they are.
			if (everyPlayOn) {
				elements.restartPosition.localPosition = new Vector3 (elements.restartPosition.localPosition.x,
				                                                     everyPlayOnButtonsY, elements.restartPosition.localPosition.z);
				elements.mainMenuPosition.localPosition = new Vector3 (elements.mainMenuPosition.localPosition.x,
				                                                      everyPlayOnButtonsY, elements.mainMenuPosition.localPosition.z);
				elements.returnPosition.localPosition = new Vector3 (elements.returnPosition.localPosition.x,
				                                                     everyPlayOnButtonsY, elements.returnPosition.localPosition.z);
			} else {
				elements.restartPosition.localPosition = new Vector3 (elements.restartPosition.localPosition.x, 0, elements.restartPosition.localPosition.z);
				elements.mainMenuPosition.localPosition = new Vector3 (elements.mainMenuPosition.localPosition.x, 0, elements.mainMenuPosition.localPosition.z);
				elements.returnPosition.localPosition = new Vector3 (elements.returnPosition.localPosition.x,0, elements.returnPosition.localPosition.z);
			}
		}
		
		// These run on hide too, so showPopup(false, x) animates all five parts out and ignores x.
		elements.restartButtonAnimation.Animate (show, false);
		elements.mainMenuButtonAnimation.Animate (show, false);
		elements.returnButtonAnimation.Animate (show, false);
		elements.closeButtonAnimation.Animate (show, false);
		elements.backgroundAnimation.Animate (show, false);
	}

	private void Chinesization()
	{
		//将背景界面改为暂停界面

		transform.Find ("GUI/BackgroundAnimation/GUI/Background/Pause").GetComponent<UILabel> ().text = "暂停";
	}
	

	/* 
	 * GUI Elements
	 * 
	 */
	[Serializable]		
	public class GUIElements
	{
		public PanelAnimationInfo restartButtonAnimation;
		public PanelAnimationInfo mainMenuButtonAnimation;
		public PanelAnimationInfo returnButtonAnimation;
		public PanelAnimationInfo closeButtonAnimation;
		public PanelAnimationInfo backgroundAnimation;
		
		public Transform restartPosition;
		public Transform mainMenuPosition;
		public Transform returnPosition;
	}
	
			
}

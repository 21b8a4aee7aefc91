using UnityEngine;

/// <summary>
/// The in-game HUD pieces that GameGUIController forwards to: popups, labels, joystick, the panels
/// that animate in and out, and the boost bar's colours.
/// </summary>
[System.Serializable]
public class GUIElements {
	public PopupController popupController;
	public LabelController labelController;
	public JoyStickAlphaTween joyStick;
	public TweenAlpha loadingAnimationTween;

	public PanelAnimationInfo[] ControllsAnimations;
	public PanelAnimationInfo[] PauseAnimation;
	public PanelAnimationInfo[] PointsAnimation;
	public PanelAnimationInfo[] ResourceAnimation;
	public PanelAnimationInfo[] TimerAnimation;
	public PanelAnimationInfo InteractionAnimation;
	public PanelAnimationInfo DoorInteractionAnimation;
	public PanelAnimationInfo InappPanelAnimation;

	public UISprite InteractionSprite;
	public UISprite BoostSprite;
	public UISprite BoostProgressBar;
	public bool useColorMorphing;
	public Color baseColor = Color.white;
	public Color filledColor = Color.white;
}

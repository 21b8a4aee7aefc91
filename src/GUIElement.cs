using UnityEngine;

/// <summary>
/// The HUD labels that LabelController writes, and the tweens that pop them in and fade them out.
/// </summary>
[System.Serializable]
public class GUIElement {
	public UILabel PointsLabel;
	public UILabel TimerLabel;
	public UILabel bigLabel;
	public UILabel mediumLabel;
	public UILabel smallLabel;
	public TweenAlpha bigLabelAlpha;
	public TweenScale bigLabelScale;
	public TweenAlpha mediumLabelAlpha;
	public TweenScale mediumLabelScale;
	public TweenAlpha smallLabelAlpha;
	public TweenScale smallLabelScale;

	public UILabel ResourcesGoldLabel;
	public UILabel ResourcesGemsLabel;
	public UILabel ResourcesGoldAddedLabel;
	public UILabel ResourcesGemsAddedLabel;
	public TweenAlpha ResourcesGoldAddedAlpha;
	public TweenPosition ResourcesGoldAddedPosition;
	public TweenAlpha ResourcesGemsAddedAlpha;
	public TweenPosition ResourcesGemsAddedPosition;
}

/// <summary>Where an in-house ad banner sits on the screen.</summary>
public enum BannerAnchor {
	TopLeft,
	TopCenter,
	TopRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}

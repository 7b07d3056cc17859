/// <summary>
/// Seven anchor spots: three along the top, centered, three along the bottom.
/// </summary>
public enum InMobiAdPosition {
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}

/// <summary>
/// Four unit sizes named width by height, with explicit codes 10, 11, 12, 15.
/// </summary>
public enum InMobiAdSize {
	Unit_300x250 = 10,
	Unit_728x90 = 11,
	Unit_468x60 = 12,
	Unit_320x50 = 15
}

/// <summary>
/// Four ping kinds: impression, click, and goal success or failure.
/// </summary>
public enum IMLTVPPingType {
	IMPRESSION,
	CLICK,
	GOAL_SUCCESS,
	GOAL_FAILURE
}

/// <summary>
/// Six result codes, from an invalid request to a network error.
/// </summary>
public enum IMErrorCode {
	INVALID_REQUEST,
	INTERNAL_ERROR,
	NO_FILL,
	DO_MONETIZE,
	DO_NOTHING,
	NETWORK_ERROR
}

/// <summary>
/// Three logging levels, ordered from None through Debug up to Verbose.
/// </summary>
public enum InMobiLogLevel {
	None,
	Debug,
	Verbose
}

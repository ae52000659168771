namespace VelviLor;

/// <summary>
/// The reason a read failed. NoFailure is the default value, 0.
/// </summary>
public enum ReadFailureReason {
	NoFailure,
	Alien,
	Aborted,
	Unreachable,
	User
}

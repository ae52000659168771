namespace VelviLor;

/// <summary>
/// The reason a read failed. NoFailure is the default value, 0.
/// </summary>
public enum ReadFailureReason {
	NoFailure,
	Alien,
	Aborted,
	Unreachable,
	User,
	// Reasons of another version that 120's key-server picker (ProtecKeySelectServerManager) tells apart; this version's Manager raises none of them.
	Unknown,
	Timedout,
	NoSuchKey,
	NoSelectedServer
}

namespace ObvaTec.Const;

/// <summary>
/// Standard log texts of the services. Written here: no part held them; only the texts callers log.
/// </summary>
public static class LogMessage
{
    /// <summary>
    /// Logged when a method is entered.
    /// </summary>
    public const string EntryMethod = "Entry method";

    /// <summary>
    /// Logged when a method stops because its cancellation token was set.
    /// </summary>
    public const string TokenCancellationRequested = "Cancellation requested by the token";
}

namespace GarteVia.Core.Logs;

/// <summary>
/// Standard log texts of the backend services.
/// </summary>
public static class LogMessage
{
    /// <summary>
    /// Logged when a function stops because its cancellation token was set.
    /// </summary>
    public static string FunctionWasAborted() => "The function was aborted: cancellation requested.";
}

namespace GarteVia.Core.Logs;

// Written for the build: no part held these log texts, which belong to GarteVia.Core (006); they stand here until 006 holds them.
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

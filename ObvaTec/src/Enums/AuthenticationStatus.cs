namespace ObvaTec.Enums;

/// <summary>
/// Represents the different stages of the authentication process.
/// </summary>
public enum AuthenticationStatus
{
    /// <summary>
    /// Pending is zero, so a new status starts as Pending before any attempt.
    /// </summary>
    Pending,
    Authenticating,
    Authenticated,
    Failed
}

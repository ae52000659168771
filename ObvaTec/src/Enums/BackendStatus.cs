using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the backend status.
/// </summary>
public enum BackendStatus
{
    /// <summary>
    /// Pending is zero, so a new status starts as Pending.
    /// </summary>
    Pending,
    Starting,
    Running,
    Stopping,
    Stopped,
    Operative
}

using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the service accounts available to execute a windows service (runs inside a service) or a scheduled task.
/// </summary>
public enum ServiceAccountValue
{
    /// <summary>
    /// Network is zero and the default. The order matches ServiceAccount member for member.
    /// </summary>
    Network,
    Local,
    System,
    Current,
    User
}

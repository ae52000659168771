namespace ObvaTec.Process;

/// <summary>
/// Defines the granularity of a work unit log entry.
/// </summary>
public enum WorkUnitLogLevel
{
    /// <summary>
    /// None is below Trace, so using it as a minimum level keeps every entry.
    /// </summary>
    None = -1,
    Trace,
    Debug,
    Info,
    Warning,
    Error,
    Critical
}

namespace ObvaTec.Enums;

/// <summary>
/// Maps work unit states to numeric codes for external use (e.g., persistence).
/// </summary>
public enum WorkUnitStatus
{
    /// <summary>
    /// The codes are explicit because they are persisted, so never renumber them.
    /// </summary>
    Pending = 0,
    Running = 1,
    Completed = 2,
    Failed = 3,
    Canceled = 4
}

namespace ObvaTec.Enums;

/// <summary>
/// Defines the detailed result type for a work unit once it reaches a terminal state.
/// </summary>
public enum WorkUnitResultType
{
    /// <summary>
    /// These are terminal outcomes only. Running and pending states live in WorkUnitStatus.
    /// </summary>
    Completed,
    Failed,
    Canceled
}

using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents an error returned by a work unit process.
/// </summary>
public enum WorkUnitErrors
{
    /// <summary>
    /// Numbering starts at 1, so zero is not a member and does not mean an error.
    /// </summary>
    JobNotFound = 1,
    CancellingError,
    RunningError,
    WorkunitBuilderError
}

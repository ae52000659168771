using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the diagnostic/health status of a component (e.g., license server, backend, gateway).
/// </summary>
public enum DiagnosticStatus
{
    /// <summary>
    /// Ok is zero, so a default status reads as healthy. Values rise with severity.
    /// </summary>
    Ok,      // Component is functioning normally.

    Warning, // Component is functioning but with issues or limitations.

    Error    // Component is not functioning properly or is unavailable.
}

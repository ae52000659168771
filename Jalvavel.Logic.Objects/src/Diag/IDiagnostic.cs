/*
 * Pairs a diagnostic message with a status value, and unlike most types here it does not extend
 * ILogicObject.
 */
using ZalneBex.Enums.Diag;

namespace Jalvavel.Logic.Objects.Diag
{
    public interface IDiagnostic
    {
        string Message { get; set; }
        DiagnosticStatus Status { get; set; }
    }
}

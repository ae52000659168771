// The back-end's diagnostic line (ZalneBex.Diag), which no part holds; written from its callers: Jalvavel.Logic's
// DiagnosticMapper sets Status and Message, Jalvavel.Processes.Base's diagnostic caller returns a list of them.
using ZalneBex.Enums.Diag;

namespace ZalneBex.Diag
{
    public interface IDiagnosticDto
    {
        string Message { get; set; }
        DiagnosticStatus Status { get; set; }
    }
}

// The back-end's diagnostic line as its test route answers it (TestApiClient.Diagnostic; 177's TestController sends
// a list of DiagnosticDto); written from IDiagnosticDto.
using ZalneBex.Enums.Diag;

namespace ZalneBex.Diag
{
    public class DiagnosticDto : IDiagnosticDto
    {
        public string Message { get; set; }

        public DiagnosticStatus Status { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Diag;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's test client (NSwag), which no part holds: its constructor keeps the HttpClient as
    // the other generated clients do, and the call BackendApiCallerDiagnostic makes is written on the back-end's route (177's TestController: GET api/sp/backend/test/diag).
    public partial class TestApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public TestApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<IDiagnosticDto> Diagnostic()
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<IDiagnosticDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.Diag.DiagnosticDto>>(_httpClient, "GET", "api/sp/backend/test/diag", null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }
    }
}

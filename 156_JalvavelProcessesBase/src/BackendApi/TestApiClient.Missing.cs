using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Diag;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's test client (NSwag), which no part holds: its constructor keeps the HttpClient as
    // the other generated clients do, and the call BackendApiCallerDiagnostic makes throws.
    public partial class TestApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public TestApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<IDiagnosticDto> Diagnostic()
        {
            throw new NotSupportedException("TestApiClient.Diagnostic: its body did not come with the commit");
        }
    }
}

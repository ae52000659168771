using System;
using System.Net.Http;
using Jalvavel.Logic.Objects;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's local parameters client (NSwag), which no part holds: its constructor keeps the
    // HttpClient as the other generated clients do, and the calls BackendApiCallerDiagnostic makes throw.
    public partial class LocalParamApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public LocalParamApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual ILocalParams Get()
        {
            throw new NotSupportedException("LocalParamApiClient.Get: its body did not come with the commit");
        }

        public virtual ILocalParams Patch(LocalParams body)
        {
            throw new NotSupportedException("LocalParamApiClient.Patch: its body did not come with the commit");
        }
    }
}

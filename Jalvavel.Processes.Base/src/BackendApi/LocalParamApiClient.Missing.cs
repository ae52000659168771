using System;
using System.Net.Http;
using Jalvavel.Logic.Objects;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's local parameters client (NSwag), which no part holds: its constructor keeps the
    // HttpClient as the other generated clients do, and the calls BackendApiCallerDiagnostic makes are written on the back-end's routes (177's LocalParamController, under api/sp/backend/localparams).
    public partial class LocalParamApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public LocalParamApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual ILocalParams Get()
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<Jalvavel.Logic.Objects.LocalParams>(_httpClient, "GET", "api/sp/backend/localparams", null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual ILocalParams Patch(LocalParams body)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<Jalvavel.Logic.Objects.LocalParams>(_httpClient, "PATCH", "api/sp/backend/localparams/change", body, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

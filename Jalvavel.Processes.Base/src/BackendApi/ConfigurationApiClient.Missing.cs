using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's configuration client (NSwag), which no part holds: its constructor keeps the
    // HttpClient as the other generated clients do, and the call BackendApiCallerBaseInfo makes is written on the back-end's route (177's ConfigurationController: PATCH api/sp/backend/conf/parameters).
    public partial class ConfigurationApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ConfigurationApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<ParameterDto> GetParameters(int companyId, IEnumerable<string> paramNames)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ParameterDto>>(_httpClient, "PATCH", Query("api/sp/backend/conf/parameters", Value("companyId", companyId)), paramNames, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

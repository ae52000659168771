using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's configuration client (NSwag), which no part holds: its constructor keeps the
    // HttpClient as the other generated clients do, and the call BackendApiCallerBaseInfo makes throws.
    public partial class ConfigurationApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ConfigurationApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<ParameterDto> GetParameters(int companyId, IEnumerable<string> paramNames)
        {
            throw new NotSupportedException("ConfigurationApiClient.GetParameters: its body did not come with the commit");
        }
    }
}

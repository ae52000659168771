using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The request helpers that the generated clients (StockManagementApiClient) call on their base: their bodies did
    // not come with the commit. The result is dynamic because each caller awaits it as its own return type.
    public abstract partial class BackendApiClientBase
    {
        protected Task<dynamic> GetValue(HttpClient httpClient, JsonSerializerSettings jsonSerializerSettings, Func<HttpRequestMessage, Task<dynamic>> send)
        {
            throw new NotSupportedException("BackendApiClientBase.GetValue: its body did not come with the commit");
        }

        protected void PrepareRequest(HttpClient httpClient, HttpRequestMessage request, StringBuilder urlBuilder)
        {
            throw new NotSupportedException("BackendApiClientBase.PrepareRequest: its body did not come with the commit");
        }

        protected void PrepareRequest(HttpClient httpClient, HttpRequestMessage request, string url)
        {
            throw new NotSupportedException("BackendApiClientBase.PrepareRequest: its body did not come with the commit");
        }

        protected Task<dynamic> SendRequest(HttpClient httpClient, JsonSerializerSettings jsonSerializerSettings, HttpRequestMessage request, string url, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BackendApiClientBase.SendRequest: its body did not come with the commit");
        }
    }
}

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The members that WorkstationAnalysisApiClient.cs (another generator version) reads on its client and that did not
    // come with the commit: the service address, the HttpClient, its request hook and its one-argument response reader.
    public partial class WorkstationAnalysisApiClient
    {
        /// <summary>
        /// The service address the requests are written under: the HttpClient's base address, without its closing "/".
        /// </summary>
        protected string BaseUrl
        {
            get { return _httpClient.BaseAddress == null ? string.Empty : _httpClient.BaseAddress.ToString().TrimEnd('/'); }
        }

        protected HttpClient HttpClient
        {
            get { return _httpClient; }
        }

        // The request hook (NSwag's PrepareRequest partial method): this project adds nothing to the request there.
        protected void PrepareRequest(HttpRequestMessage request, string url)
        {
        }

        protected Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(HttpResponseMessage response)
        {
            return ReadObjectResponseAsync<T>(response, null, CancellationToken.None);
        }
    }
}

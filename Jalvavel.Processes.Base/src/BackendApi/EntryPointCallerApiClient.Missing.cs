// The back-end's entry point client (NSwag; its body did not come with the commit), written from its caller (BackendApiCallerStockMgr.WebData) on 177's EntryPointCallerController route.
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class EntryPointCallerApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public EntryPointCallerApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEntryPointCallerResultDataDto ExecWebApiCall(EntryPointCallerResultDataDto callParam)
        {
            return Task.Run(() => SendAsync<EntryPointCallerResultDataDto>(_httpClient, "POST", "api/sp/backend/EntryPointCaller/execwebapicall", callParam, CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

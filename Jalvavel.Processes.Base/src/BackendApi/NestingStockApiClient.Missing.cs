using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Nesting;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's nesting stock client (NSwag), which no part holds: written from its caller
    // (BackendApiCallerNesting) on the back-end's nesting stock routes (177's NestingStockController, under
    // api/sp/backend/nesting).
    public partial class NestingStockApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public NestingStockApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<NeststkDto> SaveNestingStockListRequest(string transactionToken, NestingNestingStockDto nestingNestingStockDto)
        {
            return Task.Run(() => SendAsync<List<NeststkDto>>(_httpClient, "POST", Query("api/sp/backend/nesting/nestingstocks", Value("transactionToken", transactionToken)), nestingNestingStockDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public string DeleteUnusedNestingStock(int nestingId)
        {
            return Task.Run(() => SendAsync<string>(_httpClient, "DELETE", Query("api/sp/backend/nesting/unusednestingstock", Value("nestingId", nestingId)), null, CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

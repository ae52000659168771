using System;
using System.Collections.Generic;
using System.Net.Http;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make are written on the back-end's routes (177's StockTraceabilityController, under api/sp/backend/stock).
    public partial class StockTraceabilityApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public StockTraceabilityApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<PcsStockInfo> GetStockInfoList(int companyId, IEnumerable<NestingFeedbackInfo> barProcessList)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<PcsStockInfo>>(_httpClient, "PATCH", Query("api/sp/backend/stock/trackingids", Value("companyId", companyId)), barProcessList, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public TrackingIdValidationResult ValidateTrackingId(int companyId, string trackingId, IEnumerable<NestingFeedbackInfo> barProcessList)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<TrackingIdValidationResult>(_httpClient, "PATCH", Query("api/sp/backend/stock/trackingid/validate", Value("companyId", companyId), Value("trackingId", trackingId)), barProcessList, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

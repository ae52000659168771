using System;
using System.Collections.Generic;
using System.Net.Http;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make throw.
    public partial class StockTraceabilityApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public StockTraceabilityApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<PcsStockInfo> GetStockInfoList(int companyId, IEnumerable<NestingFeedbackInfo> barProcessList)
        {
            throw new NotSupportedException("StockTraceabilityApiClient.GetStockInfoList: its body did not come with the commit");
        }

        public TrackingIdValidationResult ValidateTrackingId(int companyId, string trackingId, IEnumerable<NestingFeedbackInfo> barProcessList)
        {
            throw new NotSupportedException("StockTraceabilityApiClient.ValidateTrackingId: its body did not come with the commit");
        }
    }
}

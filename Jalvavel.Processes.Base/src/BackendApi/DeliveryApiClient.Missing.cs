namespace Jalvavel.Processes.Base.BackendApi
{
    // Pieces of this client's generator version that did not come with the commit: the reader of an unexpected answer's
    // text, and the cancellation request that CancelDeliveriesAsync forwards to, written on the back-end's route (177's
    // DeliveryController, POST api/sp/backend/stock/delivery/cancel: the deliveries in the body, company and transaction
    // token in the query).
    public partial class DeliveryApiClient
    {
        private static async System.Threading.Tasks.Task<string> ResponseToStringAsync(System.Net.Http.HttpResponseMessage response)
        {
            return response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CancelDeliveriesResultDto> CancelDeliveriesAsync(int companyId, string transactionToken, System.Collections.Generic.IEnumerable<ZalneBex.Stock.CancelDeliveriesDto> deliveriesToCancelDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.CancelDeliveriesResultDto>(_httpClient, "POST", Query("api/sp/backend/stock/delivery/cancel", Value("companyId", companyId), Value("transactionToken", transactionToken)), deliveriesToCancelDto, cancellationToken);
        }
    }
}

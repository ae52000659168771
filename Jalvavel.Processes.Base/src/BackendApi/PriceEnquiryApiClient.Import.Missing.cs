using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated body of this client's import of purchase-request lines did not come with the commit (piece .SavePriceEnquiryAndDetailsAsync,
    // out, holds only its short overload): written on the back-end's route (177's PriceEnquiryController, POST
    // api/sp/backend/stock/priceenquirydetails/frompr, the ids in the body, the enquiry and employee in the query).
    public partial class PriceEnquiryApiClient
    {
        public virtual System.Threading.Tasks.Task<ImportPriceEnquiryDetailsResponse> ImportPriceEnquiryDetailsFromPurchaseRequestDetailsAsync(int priceEnquiryId, int? employeeId, IEnumerable<int> purchaseRequestDetailIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ImportPriceEnquiryDetailsResponse>(_httpClient, "POST", Query("api/sp/backend/stock/priceenquirydetails/frompr", Value("priceEnquiryId", priceEnquiryId), Value("employeeId", employeeId)), purchaseRequestDetailIds, cancellationToken);
        }

        public virtual ImportPriceEnquiryDetailsResponse ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int priceEnquiryId, int? employeeId, IEnumerable<int> purchaseRequestDetailIds)
        {
            return System.Threading.Tasks.Task.Run(async () => await ImportPriceEnquiryDetailsFromPurchaseRequestDetailsAsync(priceEnquiryId, employeeId, purchaseRequestDetailIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}

using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The imports of purchase-request lines of the stock caller, moved here from its pieces .SaveOrder (ImportOrderDetails)
    // and .GetPriceEnquiries (ImportPriceEnquiryDetailsFromPurchaseRequestDetails) (out) because 053's purchase-request import dialog
    // (Stock/FormStockPurchaseRequestImportManager) makes them.
    internal partial class BackendApiCallerStockMgr
    {
		public ImportOrderDetailsResponse ImportOrderDetails(
			int companyId, int ordId, int supplierId,
			int? empId, int[] purchaseRequestDetailIds)
		{
			ImportOrderDetailsResponse res = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					res = new OrderApiClient(c).ImportOrderDetails(
							companyId, ordId, supplierId, empId,
							purchaseRequestDetailIds);
				}
			}
			return res;
		}

        public IImportPriceEnquiryDetailsResponse ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int priceEnquiryId, int? employeeId, HashSet<int> purchaseRequestDetailIds)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.ImportPriceEnquiryDetailsFromPurchaseRequestDetails(priceEnquiryId, employeeId, purchaseRequestDetailIds);
            });
        }
    }
}

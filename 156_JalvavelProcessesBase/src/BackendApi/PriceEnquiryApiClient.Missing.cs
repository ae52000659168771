using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated bodies of this client's price enquiry suppliers call and price enquiry export did not come with
    // the commit (pieces .3 and .cs, out, hold only their short overloads): written on the back-end's routes (177's
    // PriceEnquiryController, GET api/sp/backend/stock/priceenquirysuppliers/all and priceenquiry/export); the export is
    // read as DocumentApiClient's download is (200: the file, 204: no file, else ApiException).
    public partial class PriceEnquiryApiClient
    {
        public virtual System.Threading.Tasks.Task<IEnumerable<PriceEnquirySupplierDto>> GetAllSuppliersForPriceEnquiryAsync(int companyId, int priceEnquiryId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<PriceEnquirySupplierDto>>(_httpClient, "GET", Query("api/sp/backend/stock/priceenquirysuppliers/all", Value("companyId", companyId), Value("priceEnquiryId", priceEnquiryId)), null, cancellationToken);
        }

        public virtual IEnumerable<PriceEnquirySupplierDto> GetAllSuppliersForPriceEnquiry(int companyId, int priceEnquiryId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetAllSuppliersForPriceEnquiryAsync(companyId, priceEnquiryId, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual FileResponse ExportPriceEnquiryData(int priceEnquiryId, int languageNumber)
        {
            var url = Query("api/sp/backend/stock/priceenquiry/export", Value("priceEnquiryId", priceEnquiryId), Value("languageNumber", languageNumber));
            using (var response = System.Threading.Tasks.Task.Run(() => _httpClient.GetAsync(url)).GetAwaiter().GetResult())
            {
                var status = (int)response.StatusCode;
                if (status == 204)
                    return null;
                var data = response.Content == null ? new byte[0] : response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (status != 200)
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, System.Text.Encoding.UTF8.GetString(data), null, null);
                return new FileResponse(new System.IO.MemoryStream(data));
            }
        }
    }
}

using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated bodies of this client's price enquiry suppliers call and price enquiry export did not come with
    // the commit (pieces .SavePriceEnquiryAndDetailsAsync and .cs, out, hold only their short overloads): written on the back-end's routes (177's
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

        // The requests that the overloads of piece .UpdatePriceEnquiryStatusAsync forward to, on the same controller's routes.
        public virtual System.Threading.Tasks.Task<IEnumerable<PriceEnquiryDto>> UpdatePriceEnquiryStatusAsync(int priceEnquiryStatus, IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<PriceEnquiryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/priceenquiry/updatestatus", Value("priceEnquiryStatus", priceEnquiryStatus)), priceEnquiryIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<OrderToProcessProductionChangeDto> GetPriceEnquiryDetailToProcessProductionChangeAsync(int? penId, int? pendId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<OrderToProcessProductionChangeDto>(_httpClient, "GET", Query("api/sp/backend/stock/priceenquiry/gettoprocessproductionchange", Value("penId", penId), Value("pendId", pendId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<bool> ProcessProductionChangeForPriceEnquiryAsync(int? penId, int? pendId, IEnumerable<ProcessProductionChangeDto> pendToProcessList, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>(_httpClient, "POST", Query("api/sp/backend/stock/priceenquiry/processproductionchange", Value("penId", penId), Value("pendId", pendId)), pendToProcessList, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<PriceEnquiryDto> DuplicatePriceEnquiryAsync(int id, string newNumber, IEnumerable<int> supplierIds, System.Threading.CancellationToken cancellationToken)
        {
            // The route reads its supplier ids from the query, one supplierIds entry per id.
            var url = Query("api/sp/backend/stock/priceenquiry/duplicate", Value("id", id), Value("newNumber", newNumber));
            foreach (var supplierId in supplierIds ?? new int[0])
                url += "&supplierIds=" + supplierId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return SendAsync<PriceEnquiryDto>(_httpClient, "POST", url, null, cancellationToken);
        }
    }
}

using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated requests that the short overloads of piece .cs forward to did not come with the commit:
    // written on the back-end's routes (177's PriceEnquiryController: priceenquiries/delete, priceenquiriesid,
    // priceenquirynumber, priceenquiry/export). Its by-status-and-ids request carries the status change's arguments
    // (the ids in the body, the status in the query) and is sent on priceenquiry/updatestatus, which answers the
    // changed enquiries, as PurchaseRequestApiClient's GetPurchaseRequestsAsync(status, ..., ids) is.
    public partial class PriceEnquiryApiClient
    {
        public virtual System.Threading.Tasks.Task<int> DeletePriceEnquiryByIdsAsync(IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "POST", "api/sp/backend/stock/priceenquiries/delete", priceEnquiryIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<IEnumerable<PriceEnquiryDto>> GetPriceEnquiryByIdsAsync(ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<PriceEnquiryDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/priceenquiriesid", Value("priceEnquiryExpandMode", priceEnquiryExpandMode), Value("priceEnquiryDetailExpandMode", priceEnquiryDetailExpandMode), Value("priceResponseExpandMode", priceResponseExpandMode)), priceEnquiryIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<PriceEnquiryDto> GetPriceEnquiryByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<PriceEnquiryDto>(_httpClient, "GET", Query("api/sp/backend/stock/priceenquirynumber", Value("companyId", companyId), Value("number", number), Value("priceEnquiryExpandMode", priceEnquiryExpandMode), Value("priceEnquiryDetailExpandMode", priceEnquiryDetailExpandMode), Value("priceResponseExpandMode", priceResponseExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<FileResponse> ExportPriceEnquiryDataAsync(int priceEnquiryId, int languageNumber, System.Threading.CancellationToken cancellationToken)
        {
            // Read as the synchronous export (PriceEnquiryApiClient.Missing.cs) reads it.
            return System.Threading.Tasks.Task.Run(() => ExportPriceEnquiryData(priceEnquiryId, languageNumber), cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<IEnumerable<PriceEnquiryDto>> GetPriceEnquiryByStatusAndIdsAsync(ZalneBex.Enums.Stock.PriceEnquiryStatusValue priceEnquiryStatus, IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<PriceEnquiryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/priceenquiry/updatestatus", Value("priceEnquiryStatus", priceEnquiryStatus)), priceEnquiryIds, cancellationToken);
        }
    }
}

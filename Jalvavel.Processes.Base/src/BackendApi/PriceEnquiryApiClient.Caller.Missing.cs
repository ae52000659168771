using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The synchronous price enquiry calls that the stock caller's piece .ImportPriceEnquiryDetailsAsync makes and whose generated bodies did not come
    // with the commit, on 177's PriceEnquiryController routes (under api/sp/backend/stock). The delete, by-ids and
    // by-number calls run the requests of PriceEnquiryApiClient.Enquiries.Missing.cs; the list, the save with suppliers
    // and the details' save go on their routes here (the details' save takes the enquiries to empty as query pairs; its
    // token-taking form is what piece .SavePriceEnquiryAndDetailsAsync forwards to).
    public partial class PriceEnquiryApiClient
    {
        public virtual IEnumerable<IPriceEnquiryDto> GetPriceEnquiries(int companyId, int contractId, int projectId, ZalneBex.Enums.Stock.PriceEnquiryStatusFilter priceEnquiryStatusFilter, ZalneBex.Enums.Stock.PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter, ZalneBex.Enums.Stock.PriceEnquiryExpandMode priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode priceResponseExpandMode)
        {
            return Task.Run(() => SendAsync<List<PriceEnquiryDto>>(_httpClient, "GET", Query("api/sp/backend/stock/priceenquiries", Value("companyId", companyId), Value("contractId", contractId), Value("projectId", projectId), Value("priceEnquiryStatusFilter", priceEnquiryStatusFilter), Value("priceEnquiryProductionChangeFilter", priceEnquiryProductionChangeFilter), Value("priceEnquiryExpandMode", priceEnquiryExpandMode), Value("priceEnquiryDetailExpandMode", priceEnquiryDetailExpandMode), Value("priceResponseExpandMode", priceResponseExpandMode)), null, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<IPriceEnquiryDto> SavePriceEnquiriesWithSuppliers(bool saveSuppliers, IEnumerable<PriceEnquirySaveDto> priceEnquiries)
        {
            return Task.Run(() => SendAsync<List<PriceEnquiryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/priceenquiries/save", Value("saveSuppliers", saveSuppliers)), priceEnquiries, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual int DeletePriceEnquiryByIds(IEnumerable<int> priceEnquiryIds)
        {
            return Task.Run(() => DeletePriceEnquiryByIdsAsync(priceEnquiryIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<IPriceEnquiryDto> GetPriceEnquiryByIds(ZalneBex.Enums.Stock.PriceEnquiryExpandMode priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode priceResponseExpandMode, IEnumerable<int> priceEnquiryIds)
        {
            return Task.Run(() => GetPriceEnquiryByIdsAsync(priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, priceEnquiryIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual PriceEnquiryDto GetPriceEnquiryByNumber(int companyId, string number, ZalneBex.Enums.Stock.PriceEnquiryExpandMode priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode priceResponseExpandMode)
        {
            return Task.Run(() => GetPriceEnquiryByNumberAsync(companyId, number, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<PriceEnquiryDetailDto> SavePriceEnquiryDetails(bool deleteNotInList, IEnumerable<int> priceEnquiryToEmptyIdList, IEnumerable<PriceEnquiryDetailSaveDto> details)
        {
            return Task.Run(() => SavePriceEnquiryDetailsAsync(deleteNotInList, priceEnquiryToEmptyIdList, details, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual Task<IEnumerable<PriceEnquiryDetailDto>> SavePriceEnquiryDetailsAsync(bool deleteNotInList, IEnumerable<int> priceEnquiryToEmptyIdList, IEnumerable<PriceEnquiryDetailSaveDto> details, CancellationToken cancellationToken)
        {
            var url = Query("api/sp/backend/stock/priceenquirydetails/save", Value("deleteNotInList", deleteNotInList));
            foreach (var id in priceEnquiryToEmptyIdList ?? Enumerable.Empty<int>())
                url += "&priceEnquiryToEmptyIdList=" + ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture);
            return SendAsync<IEnumerable<PriceEnquiryDetailDto>>(_httpClient, "POST", url, details, cancellationToken);
        }

        // The status change and the copy that the stock caller's price enquiry piece makes (moved from .GetDataForLookupTableAsync), run on the
        // requests of PriceEnquiryApiClient.Missing.cs (the status sent as its number, as piece .UpdatePriceEnquiryStatusAsync's overload sends it).
        public virtual IEnumerable<IPriceEnquiryDto> UpdatePriceEnquiryStatus(IEnumerable<int> priceEnquiryIds, ZalneBex.Enums.Stock.PriceEnquiryStatusValue priceEnquiryStatus)
        {
            return Task.Run(() => UpdatePriceEnquiryStatusAsync((int)priceEnquiryStatus, priceEnquiryIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual PriceEnquiryDto DuplicatePriceEnquiry(int id, string newNumber, IEnumerable<int> supplierIds)
        {
            return Task.Run(() => DuplicatePriceEnquiryAsync(id, newNumber, supplierIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        // The suppliers that none of the given enquiries holds yet: 177 holds no such route (its priceenquiries/suppliers
        // answers the suppliers the enquiries hold).
        public virtual Task<IEnumerable<PriceEnquirySupplierDto>> GetNotExistingSuppliersForPriceEnquiriesAsync(bool withSupplierName, IEnumerable<int> priceEnquiryIds, CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("The back-end holds no route for the suppliers that the price enquiries do not hold.");
        }
    }
}

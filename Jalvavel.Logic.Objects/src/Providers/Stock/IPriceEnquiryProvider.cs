/*
 * Declares the price enquiry data contract. Enquiries are read by company, contract and project
 * filters, by ids, by number, by detail ids or by purchase request detail ids. Details, suppliers
 * and supplier responses have their own reads. Responses and imported details can be created,
 * updated, deleted or cleared. A PriceEnquiryExpandMode picks how much related data the returned
 * enquiries include.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IPriceEnquiryProvider
    {
        /// <summary>
        /// Every parameter has a default: the three ids are -1, the status filter NotArchivedOnly,
        /// the production-change filter NoFilter and the expand mode None. A call with no arguments
        /// uses exactly these values.
        /// </summary>
        List<IPriceEnquiry> GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1, PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.NotArchivedOnly, PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.NoFilter, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None);
        string GetPriceEnquiryAutoNumber(int cpyId, System.DateTime priceEnquiryDate);
        List<IPriceEnquiry> GetPriceEnquiriesByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode);
        List<IPriceEnquiry> GetPriceEnquiryByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode);
        List<IPriceEnquiry> GetPriceEnquiryByPurchaseRequestDetailIds(HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode);

        IPriceEnquiry GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode);
        List<IPriceEnquiry> GetPriceEnquiryLinks(HashSet<int> penIds);
        void ManagePriceEnquiries(IPriceEnquiryManager priceEnquiryManager);
        ISimpleIndicator GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1);
        List<IPriceEnquiryDetail> GetPriceEnquiryDetailsByPriceEnquiryIds(HashSet<int> penIds);

        int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds);

        List<IPriceEnquiryDetail> GetPriceEnquiryDetailByIds(HashSet<int> pendIds);

        List<IPriceEnquiryDetail> GetPriceEnquiryDetailByPurchaseRequestIds(HashSet<int> pudIds);

        List<IPriceEnquirySupplier> GetAllSuppliersForPriceEnquiry(int cpyId, int penId);

        /// <summary>
        /// Unlike GetAllSuppliersForPriceEnquiry, which takes one company id and one enquiry id,
        /// this method takes a set of enquiry ids and a required withSupplierName flag.
        /// </summary>
        List<IPriceEnquirySupplier> GetSuppliersForPriceEnquiries(HashSet<int> penIds, bool withSupplierName);

        List<IPriceResponse> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds);
        void CreatePriceResponses(List<IPriceResponse> priceResponse);
        void UpdatePriceResponses(List<IPriceResponse> priceResponse);
        int DeletePriceResponseByIds(HashSet<int> pendIds);        
        /// <summary>
        /// The return type is HashSet&lt;int&gt;, so each id appears at most once in the result.
        /// </summary>
        HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds);
    }
}

/*
 * Declares data access for price enquiries, their details, their suppliers and price responses.
 * Enquiries can be read by filters, by ids, by detail ids, by purchase request detail ids or by
 * number, and changed through an IPriceEnquiryManager. Responses are created, updated and deleted
 * in batch, and the enquiry details they belong to can be checked for whether any responses exist.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// Unlike the other repository interfaces in this namespace, this one is public and does not
    /// extend IDisposable, so callers have no Dispose to call.
    /// </summary>
    public interface IPriceEnquiryRepository
    {
        /// <summary>
        /// All six parameters are optional. The ids default to -1, and the three enum filters
        /// default to their default values.
        /// </summary>
        List<IPriceEnquiry> GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1, PriceEnquiryStatusFilter priceEnquiryStatusFilter = default, PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = default, PriceEnquiryExpandMode priceEnquiryExpandMode = default);
        string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate);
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
        List<IPriceEnquirySupplier> GetSuppliersForPriceEnquiries(HashSet<int> penIds, bool withSupplierName);
        List<IPriceResponse> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds);
        void CreatePriceResponses(List<IPriceResponse> priceResponse);
        void UpdatePriceResponses(List<IPriceResponse> priceResponse);
        /// <summary>
        /// This takes enquiry detail ids (pendIds), not response ids.
        /// </summary>
        int DeletePriceResponseByIds(HashSet<int> pendIds);
        HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds);
    }
}

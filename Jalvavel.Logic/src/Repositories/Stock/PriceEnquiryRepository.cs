/*
 * Gives the logic layer access to price enquiries, their detail lines, the suppliers linked to
 * them and the price responses recorded against detail lines. It does this by forwarding each call
 * to a single price enquiry provider. Every method passes its arguments through unchanged and
 * returns the provider's result, so filtering, numbering, expansion and persistence are all
 * decided in the provider. The class holds no state beyond that provider reference, and its calls
 * need no particular order.
 */
namespace Jalvavel.Logic.Repositories.Stock
{
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums.Stock;
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Public repository implementing IPriceEnquiryRepository; unlike OrderRepository it does not
    /// implement IDisposable.
    /// </summary>
    public class PriceEnquiryRepository : RepositoryBase, IPriceEnquiryRepository
    {

        /// <summary>
        /// Sole dependency; the constructor accepts a null value, which then throws
        /// NullReferenceException at the first method call.
        /// </summary>
        private IPriceEnquiryProvider priceEnquiryProvider;

        public PriceEnquiryRepository(IPriceEnquiryProvider priceEnquiryProvider)
        {
            this.priceEnquiryProvider = priceEnquiryProvider;
        }

        /// <summary>
        /// Every parameter is optional. With none given, the call passes -1 for each of the three
        /// ids, PriceEnquiryStatusFilter.Undefined, NotChangedByProduction and WithoutExpand, all
        /// forwarded as is for the provider to interpret.
        /// </summary>
        public List<IPriceEnquiry> GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1, PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.Undefined, PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.NotChangedByProduction, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.WithoutExpand)
        {
            return priceEnquiryProvider.GetPriceEnquiries(companyId, contractId, projectId, priceEnquiryStatusFilter, priceEnquiryProductionChangeFilter, priceEnquiryExpandMode);
        }

        public string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate) 
        { 
            return priceEnquiryProvider.GetPriceEnquiryAutoNumber(cpyId, priceEnquiryDate);
        }

        public List<IPriceEnquiry> GetPriceEnquiriesByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return priceEnquiryProvider.GetPriceEnquiriesByIds(penIds, priceEnquiryExpandMode);
        }
        public List<IPriceEnquiry> GetPriceEnquiryByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return priceEnquiryProvider.GetPriceEnquiryByPriceEnquiryDetailIds(pendIds, priceEnquiryExpandMode);
        }

        public List<IPriceEnquiry> GetPriceEnquiryByPurchaseRequestDetailIds(HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return priceEnquiryProvider.GetPriceEnquiryByPurchaseRequestDetailIds(pudIds, priceEnquiryExpandMode);
        }

        /// <summary>
        /// The company id travels with the number, so the lookup is scoped to one company rather
        /// than made on the number alone.
        /// </summary>
        public IPriceEnquiry GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return priceEnquiryProvider.GetPriceEnquiryByNumber(cpyId, number, priceEnquiryExpandMode);
        }

        public List<IPriceEnquiry> GetPriceEnquiryLinks(HashSet<int> penIds)
        {
            return priceEnquiryProvider.GetPriceEnquiryLinks(penIds);
        }

        /// <summary>
        /// Hands the whole manager object to the provider in one call; the repository does no work
        /// before or after it.
        /// </summary>
        public void ManagePriceEnquiries(IPriceEnquiryManager priceEnquiryManager)
        {
            priceEnquiryProvider.ManagePriceEnquiries(priceEnquiryManager);
        }

        public ISimpleIndicator GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1)
        {
            return priceEnquiryProvider.GetPriceEnquiriesChangedByProductionIndicator(companyId);
        }


        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailsByPriceEnquiryIds(HashSet<int> penIds)
        {
            return priceEnquiryProvider.GetPriceEnquiryDetailsByPriceEnquiryIds(penIds);
        }

        /// <summary>
        /// Returns the provider's int result unchanged.
        /// </summary>
        public int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds)
        {
            return priceEnquiryProvider.ClearImportedPriceEnquiryDetails(pendIds);
        }

        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailByIds(HashSet<int> pendIds)
        {
            return priceEnquiryProvider.GetPriceEnquiryDetailByIds(pendIds);
        }

        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailByPurchaseRequestIds(HashSet<int> pudIds)
        {
            return priceEnquiryProvider.GetPriceEnquiryDetailByPurchaseRequestIds(pudIds);
        }



        public List<IPriceEnquirySupplier> GetAllSuppliersForPriceEnquiry(int cpyId, int penId)
        {
            return priceEnquiryProvider.GetAllSuppliersForPriceEnquiry(cpyId, penId);
        }

        public List<IPriceEnquirySupplier> GetSuppliersForPriceEnquiries(HashSet<int> penIds, bool withSupplierName)
        {
            return priceEnquiryProvider.GetSuppliersForPriceEnquiries(penIds, withSupplierName);
        }

        /// <summary>
        /// This and the following response methods take price enquiry detail ids (pendIds),
        /// including DeletePriceResponseByIds, whose parameter carries the same name.
        /// </summary>
        public List<IPriceResponse> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds) 
        {
            return priceEnquiryProvider.GetResponseByPriceEnquiryDetailIds(pendIds);
        }

        public void CreatePriceResponses(List<IPriceResponse> priceResponse) 
        {
            priceEnquiryProvider.CreatePriceResponses(priceResponse);
        }

        public void UpdatePriceResponses(List<IPriceResponse> priceResponse) 
        {
            priceEnquiryProvider.UpdatePriceResponses(priceResponse);
        }

        public int DeletePriceResponseByIds(HashSet<int> pendIds) 
        {
            return priceEnquiryProvider.DeletePriceResponseByIds(pendIds);
        }

        /// <summary>
        /// Returns the provider's HashSet, so membership checks on the result run in constant time
        /// on average.
        /// </summary>
        public HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds) 
        {
            return priceEnquiryProvider.GetHasResponsesByPriceEnquiryDetailIds(pendIds);
        }


    }
}

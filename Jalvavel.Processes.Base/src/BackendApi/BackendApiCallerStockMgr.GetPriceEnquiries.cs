/*
 * Forwards price enquiry and price enquiry detail requests to a PriceEnquiryApiClient and returns
 * its results. Each public method passes a lambda to the inherited Get helper, which supplies the
 * HttpClient. The lambda wraps that HttpClient in a new PriceEnquiryApiClient and makes exactly
 * one call with the caller's arguments. These methods keep no state of their own, so they can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Jalvavel.AzClient.Client;
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;


namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {
        #region Certificate

        #endregion



        #region LinkWebData

        #endregion

        #region PriceEnquiry

        /// <summary>
        /// The filter and expand-mode parameters default to their type's default value. They are
        /// written as new T() because default parameter values must be compile-time constants. The
        /// three ids default to -1 and reach the client unchanged.
        /// </summary>
        public List<IPriceEnquiryDto> GetPriceEnquiries(
            int companyId = -1,
            int contractId = -1,
            int projectId = -1,
            PriceEnquiryStatusFilter priceEnquiryStatusFilter = new PriceEnquiryStatusFilter(),
            PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = new PriceEnquiryProductionChangeFilter(),
            PriceEnquiryExpandMode priceEnquiryExpandMode = new PriceEnquiryExpandMode(),
            PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = new PriceEnquiryDetailExpandMode(),
            PriceResponseExpandMode priceResponseExpandMode = new PriceResponseExpandMode()
        )
        {
            return Get(httpClient =>
            {
                // A new client is built on every call around the supplied HttpClient, so no
                // PriceEnquiryApiClient is reused across requests.
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                // The client's result is copied into a List with ToList to match the declared
                // return type, and the fourth argument is always null here.
                return priceEnquiryApiClient.GetPriceEnquiries(companyId, projectId, contractId, null,
                    priceEnquiryStatusFilter, priceEnquiryProductionChangeFilter, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode).ToList();
            });
        }
        /// <summary>
        /// Returns the enquiries as the client reports them after saving, and saveSuppliers
        /// defaults to false.
        /// </summary>
        public List<IPriceEnquiryDto> SavePriceEnquiriesWithSuppliers(List<IPriceEnquirySaveDto> priceEnquiries, bool saveSuppliers = false)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.SavepriceEnquiries(priceEnquiries, saveSuppliers).ToList();
            });
        }
        /// <summary>
        /// Returns the client's int result as is; an empty id set is forwarded without a check.
        /// </summary>
        public int DeletePriceEnquiryByIds(HashSet<int> penIds)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.DeletepriceEnquiryByIds(penIds);
            });
        }
        /// <summary>
        /// Unlike GetPriceEnquiries, all three expand modes are required here and have no defaults.
        /// </summary>
        public List<IPriceEnquiryDto> GetPriceEnquiryByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.GetPriceEnquiryByIds(penIds, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode).ToList();
            });

        }
        /// <summary>
        /// The single result is returned exactly as the client gives it, with no ToList step.
        /// </summary>
        public IPriceEnquiryDto GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.GetPriceEnquiryByNumber(cpyId, number, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);
            });
        }

        #endregion

        #region  PriceEnquiryDetail

        /// <summary>
        /// deleteNotInList and priceEnquiryToEmptyIdList are not inspected here, so whatever they
        /// control is decided by the client call.
        /// </summary>
        public List<IPriceEnquiryDetailDto> SavePriceEnquiryDetails(List<IPriceEnquiryDetailSaveDto> details, bool deleteNotInList, HashSet<int> priceEnquiryToEmptyIdList)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.SavePriceEnquiryDetails(details, deleteNotInList, priceEnquiryToEmptyIdList).ToList();
            });
        }
        #endregion

        #region Utils

        #endregion

        #region Status

        #endregion

        #region Duplcated

        #endregion
    }
}

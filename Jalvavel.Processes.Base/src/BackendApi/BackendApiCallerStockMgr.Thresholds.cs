using System.Collections.Generic;
using System.Linq;
using System.Net;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The storage threshold calls of the stock caller, moved here from its piece .GetSuppliersForPriceEnquiries (out: most of its calls go to client
    // members in no part) because 053's stock article screen (Stock/FormStockArtElementManager) and thresholds screen
    // (Stock/FormStockThresholdsManager) make them.
    internal partial class BackendApiCallerStockMgr
    {
        #region StorageThreshold

        /// <summary>
        /// Retourne la liste des seuils de stockage
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public List<IStorageThresholdDto> GetStorageThresholdList(int companyId, int stockArticleId)
        {
            List<IStorageThresholdDto> result = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var api = new StockManagementApiClient(httpClient);
                        // The cast ToList<IStorageThresholdDto>() needs a non-null result; a null
                        // from the client would throw here instead of falling into the empty-list
                        // default.
                        result = api.GetStorageThresholds(companyId, stockArticleId).ToList<IStorageThresholdDto>();
                    }
                    catch (ApiException e)
                    {
                        // Only a 404 is treated as "no thresholds"; any other API failure is
                        // rethrown to the caller.
                        if (e.StatusCode != HttpStatusCode.NotFound)
                            throw;
                    }
                    finally
                    {
                        // Runs on success, on a swallowed 404 and on a rethrown error alike, so
                        // when the call returns normally the caller gets an empty list rather than
                        // null. It still returns null when LogIn() fails, because this block is
                        // never reached then.
                        if (result == null)
                            result = new List<IStorageThresholdDto>();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Enregistre une liste de seuils de stockage
        /// </summary>
        /// <param name="storageThresholds"></param>
        /// <returns></returns>
        public IEnumerable<StorageThresholdSaveDto> SaveStorageThresholds(int companyId, int stockArticleId, bool deleteNotInList, IEnumerable<StorageThresholdSaveDto> storageThresholds)
        {
            IEnumerable<StorageThresholdSaveDto> result = null;

            // A failed login returns null rather than an empty sequence, so callers must check for
            // null.
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var api = new StockManagementApiClient(httpClient);
                    // deleteNotInList is passed straight through to the backend; the effect on
                    // stored thresholds that are missing from the list is decided server-side.
                    result = api.SaveStorageThresholds(companyId, stockArticleId, deleteNotInList, storageThresholds);
                }
            }

            return result;
        }

        #endregion
    }
}

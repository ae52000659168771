using ZalneBex.Rights;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The contributor-rights call of the stock caller, moved here from its piece .GetSuppliersForPriceEnquiries (out: most of its calls go to clients
    // in no part) because 053's stock context (Stock/Contexts/StockContext) asks for the rights. Its client,
    // ContributorApiClient, is in no part: it is written on 177's rights route in ContributorApiClient.Missing.cs.
    internal partial class BackendApiCallerStockMgr
    {
        #region Contributor

        /// <summary>
        /// Get contributor rights
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="userId"></param>
        /// <param name="moduleCategoryIdForStock"></param>
        /// <returns></returns>
        public IContributorRightsDto GetContributorRights(int companyId, int userId, int moduleCategoryIdForStock)
        {
            return Get(httpClient =>
            {
                var api = new ContributorApiClient(httpClient);
                // The rights returned are limited to the module category given in
                // moduleCategoryIdForStock.
                var result = api.GetContributorRights(companyId, userId, moduleCategoryIdForStock);

                return result;
            });
        }

        #endregion
    }
}

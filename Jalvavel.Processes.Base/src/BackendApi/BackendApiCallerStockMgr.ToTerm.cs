using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
	// The stock-to-term call of 053's to-term screen (Stock/FormStockToTermManager), moved here from the stock caller's piece .ImportPriceResponseFile (out)
	// (only GetClient, in no piece, -> Get, the base caller's same client wrapper); .GetSuppliersForPriceEnquiries holds another version of it, through a client call in no piece.
	internal partial class BackendApiCallerStockMgr
	{
        #region Term
        /// <summary>
        /// Get all Stock to term
        /// </summary>
        /// <param name="language">language</param>
        /// <param name="stockToTermRequest">Stock to term request</param>
        /// <returns>the list fo Stock to term</returns>
        internal List<IStockToTermDto> GetStockToTerm(Langue language, IStockToTermRequestDto stockToTermRequest)
        {
            return Get((httpClient) =>
            {
                // The language enum is sent as its underlying integer value.
                var retVal = new StockManagementApiClient(httpClient)
                            .GetStockToTerm((int)language,
                                            stockToTermRequest as StockToTermRequestDto);

                // A null response is passed through as null.
                return retVal == null ? null : retVal.ToList<IStockToTermDto>();
            });
        }
        #endregion
	}
}

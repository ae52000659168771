using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The web-data calls of the stock caller, moved here from its piece .GetPriceEnquiries (out), and the web call, moved here from its
    // piece .GetSuppliersForPriceEnquiries (out), because 053's web-API flows screen (WebApiFlux/FormWebApiFluxManager) makes them. The web-data
    // client Jalvavel.AzClient.Client.LinkWebApiApiClient (in no part) is this part's LinkWebApiApiClient, written on
    // 177's linkwebapi routes as the other back-end clients here.
    internal partial class BackendApiCallerStockMgr
    {
        #region LinkWebData

        /// <summary>
        /// Delete LinkWebData
        /// </summary>
        public int DeleteWebData(int Id)
        {
            // Zero is returned both when LogIn fails and when the service call throws, so a caller
            // cannot tell these cases apart from a zero result.
            int result = 0;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    // Every exception is swallowed here, and the method falls back to returning
                    // the initial zero.
                    try
                    {
                        result = new LinkWebApiApiClient(httpClient).DeleteWebData(Id);
                    }
                    catch {
                        return result;
                    }

                }
            }

            return result;
        }
        
        /// <summary>
        /// Save LinkWebData
        /// </summary>
        /// <returns>if result > 0, it's ok</returns>
        public int SaveWebData(LinkWebDataDto dataDto)
        {
            // -1 marks failure. It is returned when LogIn fails or the save throws, so callers
            // test for a result greater than 0.
            int result = -1;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    try
                    {
                        result = new LinkWebApiApiClient(httpClient).SaveWebData(dataDto);
                    }
                    catch
                    {
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The action and flux filters default to their enum zero values. A null text filter is
        /// passed through unchanged. Returns null when LogIn fails.
        /// </summary>
        public List<ILinkWebDataDto> GetWebDataList(DateTime startDate, DateTime endDate, LinkWDataAction linkWDataAction = new LinkWDataAction(), LinkWDataFluxShow linkWDataFluxShow = new LinkWDataFluxShow(), string? inTextFilter = null)
        {
            List<ILinkWebDataDto> result = null;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    // Exceptions still propagate through this finally, and an empty list only
                    // replaces a null result.
                    try
                    {
                        result = new LinkWebApiApiClient(httpClient).GetWebDataList(startDate, endDate, linkWDataAction, linkWDataFluxShow, inTextFilter).ToList();
                    }
                    finally
                    {
                        result ??= new List<ILinkWebDataDto>();
                    }
                }
            }

            return result;
        }

        #endregion

        #region BackendApi

        /// <summary>
        /// Unlike the Get-based calls, this logs in and builds the HTTP client itself. It returns
        /// null without calling the backend when LogIn() fails, and the client is disposed once the
        /// call returns or throws.
        /// </summary>
        public IEntryPointCallerResultDataDto ExecWebApiCall(EntryPointCallerResultDataDto callParam)
        {
            IEntryPointCallerResultDataDto result = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var api = new EntryPointCallerApiClient(httpClient);
                    result = api.ExecWebApiCall(callParam);
                }
            }

            return result;
        }

        #endregion
    }
}

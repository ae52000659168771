/*
 * Saves nesting stock to the backend and deletes unused nesting stock for a nesting id. Both calls
 * run only after LogIn succeeds, each on an HTTP client that is disposed after use.
 * SaveNestingStockList can join a transaction: the optional token bytes go to GetHttpClient and
 * also, Base64-encoded, into the request itself.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jalvavel.Processes.Base.BackendApi
{
    class BackendApiCallerNesting : BackendApiCaller
    {
        public BackendApiCallerNesting(IContext context, ContributorRole contributorRole = ContributorRole.Employee) : base(context, contributorRole) { }


        public INestingStockDtoList SaveNestingStockList(NestingNestingStockDto nestingNestingStockDto, byte[] transactionToken = null)
        {
            NestingStockDtoList nestingStockDtoList = null;
            // If LogIn returns false, no request is sent and the method returns null.
            if (LogIn())
            {
                using (var httpClient = GetHttpClient(transactionToken))
                {
                    try
                    {
                        var client = new NestingStockApiClient(httpClient);
                        // Without a token, null is sent in place of the Base64 string. The
                        // response is wrapped in a new NestingStockDtoList before it is returned.
                        nestingStockDtoList = new NestingStockDtoList(client.SaveNestingStockListRequest(transactionToken != null ? Convert.ToBase64String(transactionToken) : null, nestingNestingStockDto));
                    }
                    finally
                    {
                        if (nestingStockDtoList == null)
                            nestingStockDtoList = new NestingStockDtoList();
                    }
                }
            }

            return nestingStockDtoList;
        }

        /// <summary>
        /// Does nothing when LogIn fails, and the caller gets no result telling whether the delete
        /// was sent.
        /// </summary>
        public void DeleteUnusedNestingStock(int nestingId)
        {
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new NestingStockApiClient(httpClient);
                    client.DeleteUnusedNestingStock(nestingId);
                }
            }
        }
    }
}

/*
 * Wraps the generated PriceEnquiryApiClient so stock-management code can read, look up, save and
 * delete price enquiries and their details through the backend API. Every method first calls
 * LogIn() and does nothing remote when it returns false, yielding null (or 0 for the delete).
 * After a successful login, each call opens its own HttpClient from GetHttpClient, builds a fresh
 * PriceEnquiryApiClient on it, makes one request and disposes the HttpClient before returning.
 * Interface-typed inputs are cast to their concrete DTO classes for sending, and results are
 * copied into a List.
 */
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {
        // PriceEnquiry API

        public List<IPriceEnquiryDto> GetPriceEnquiries(int companyId, int contractId, int projectId, PriceEnquiryStatusFilter priceEnquiryStatusFilter, PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            try
            {
                // A false login is not an error here; the method falls through and returns null,
                // so callers must treat null as "not logged in" rather than "no enquiries".
                if (LogIn())
                {
                    // The client is disposed when the using block ends, so no HttpClient is reused
                    // across calls.
                    using (HttpClient httpClient = GetHttpClient(null, 120))
                    {
                        PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);

                        var datas = priceEnquiryApiClient.GetPriceEnquiries(
                            companyId,
                            contractId,
                            projectId,
                            priceEnquiryStatusFilter,
                            priceEnquiryProductionChangeFilter,
                            priceEnquiryExpandMode,
                            priceEnquiryDetailExpandMode,
                            priceResponseExpandMode);

                        // The null-conditional keeps a null response as null instead of throwing;
                        // a non-null response becomes a new List.
                        return datas?.ToList();
                    }
                }
                return null;
            }
            catch
            {
                // The bare throw rethrows every exception with its original stack trace, so API
                // and network errors reach the caller unchanged.
                throw;
            }
        }

        public List<IPriceEnquiryDto> SavePriceEnquiriesWithSuppliers(List<IPriceEnquirySaveDto> priceEnquiries, bool saveSuppliers)
        {
            try
            {
                if (LogIn())
                {
                    using (HttpClient httpClient = GetHttpClient(null, 120))
                    {
                        PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);

                        // The as-cast turns any element that is not a PriceEnquirySaveDto into a
                        // null entry; a null input list stays null.
                        var senddatas = priceEnquiries?.Select(pen => pen as PriceEnquirySaveDto).ToList();
                        var datas = priceEnquiryApiClient.SavePriceEnquiriesWithSuppliers(saveSuppliers, senddatas);
                        return datas?.ToList();
                    }
                }
                return null;
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the count reported by DeletePriceEnquiryByIds, or 0 when login fails, so 0 does
        /// not prove the ids were absent.
        /// </summary>
        public int DeletePriceEnquiriesAndDetalsByIds(HashSet<int> penIds)
        {
            try
            {
                if (LogIn())
                {
                    using (HttpClient httpClient = GetHttpClient(null, 120))
                    {
                        PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);
                        return priceEnquiryApiClient.DeletePriceEnquiryByIds(penIds);
                    }
                }
                return 0;
            }
            catch
            {
                throw;
            }
        }

        public List<IPriceEnquiryDto> GetPriceEnquiryByIds(PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode, HashSet<int> penIds)
        {
            try
            {
                if (LogIn())
                {
                    using (HttpClient httpClient = GetHttpClient(null, 120))
                    {
                        PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);

                        var datas = priceEnquiryApiClient.GetPriceEnquiryByIds(
                            priceEnquiryExpandMode,
                            priceEnquiryDetailExpandMode,
                            priceResponseExpandMode,
                            penIds
                            );
                        return datas?.ToList();
                    }
                }
                return null;
            }
            catch (ApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                // Only a 404 ApiException becomes null, so "not found" and "login failed" look the
                // same to the caller; every other exception propagates.
                return null;
            }
        }

        public PriceEnquiryDto GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            try
            {
                if (LogIn())
                {
                    using (HttpClient httpClient = GetHttpClient(null, 120))
                    {
                        PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);

                        // The concrete PriceEnquiryDto is returned directly, with no list
                        // conversion.
                        return priceEnquiryApiClient.GetPriceEnquiryByNumber(cpyId, number,
                            priceEnquiryExpandMode,
                            priceEnquiryDetailExpandMode,
                            priceResponseExpandMode
                            );
                    }
                }
                return null;
            }
            catch (ApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                // As with the id lookup, a 404 for an unknown number yields null and other
                // failures still throw.
                return null;
            }
        }

        /// <summary>
        /// Unlike the other methods there is no try block, so every exception from login or the API
        /// reaches the caller.
        /// </summary>
        public List<IPriceEnquiryDetailDto> SavePriceEnquiryDetails(List<IPriceEnquiryDetailSaveDto> details, bool deleteNotInList, HashSet<int> priceEnquiryToEmptyIdList)
        {
            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient(null, 120))
                {
                    PriceEnquiryApiClient priceEnquiryApiClient = new PriceEnquiryApiClient(httpClient);
                    // The projection stays a lazy sequence without ToList, so the as-casts run
                    // only when it is enumerated; non-matching elements become null.
                    var senddatas = details?.Select(pend => pend as PriceEnquiryDetailSaveDto);
                    var datas = priceEnquiryApiClient.SavePriceEnquiryDetails(deleteNotInList, priceEnquiryToEmptyIdList, senddatas);

                    // ToList with the interface type argument upcasts each returned detail,
                    // producing a List of IPriceEnquiryDetailDto.
                    return datas.ToList<IPriceEnquiryDetailDto>();
                }
            }

            return null;
        }
    }
}

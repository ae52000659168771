/*
 * Forwards stock and tracking requests to backend API clients. Most methods call LogIn first, open
 * an HttpClient with GetHttpClient inside a using block, and hand it to a new InventoryApiClient
 * or TrackingApiClient. Collection results come back as lists of the interface types. When LogIn
 * returns false, those methods skip the request and return null. The remaining three methods hand
 * a lambda to the shared Get helper instead.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {
        public List<IInventoryDto> CreatePlateOffcutInventories(
            int companyId, List<IPlateOffcutInventorySaveDto> plateOffcutInventorySaveDtoList)
        {
            // Stays null when LogIn fails or the client returns null, so callers must check for
            // null rather than an empty list.
            var inventories = default(IEnumerable<InventoryDto>);

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    // Cast throws InvalidCastException during enumeration if any element
                    // implements the interface but is not a PlateOffcutInventorySaveDto. The
                    // null-conditional passes a null list through as null.
                    inventories = new InventoryApiClient(httpClient)
                        .CreatePlateOffcutInventories(companyId, plateOffcutInventorySaveDtoList?.Cast<PlateOffcutInventorySaveDto>());
                }
            }

            return inventories?.ToList<IInventoryDto>();
        }

        public List<ITrackingDto> GetNotCertifiedTrackings(int orderId)
        {
            // Null is returned only when LogIn fails. Otherwise the result is a list, because
            // ToList never yields null and an exception from the call leaves the method.
            List<ITrackingDto> trackingDtos = null;
            if (LogIn())
            {
                using var httpClient = GetHttpClient();
                try
                {
                    trackingDtos = new TrackingApiClient(httpClient).GetNotCertifiedTrackings(
                        orderId).ToList<ITrackingDto>();
                }
                finally
                {
                    trackingDtos ??= new List<ITrackingDto>();
                }
            }

            return trackingDtos;
        }

        public List<ITrackingDto> SaveTrackings(int companyId, List<ITrackingDto> trackings)
        {
            // Every element must be a TrackingDto or the cast fails during enumeration. A null
            // trackings list makes Cast throw ArgumentNullException.
            return Get(httpC => new TrackingApiClient(httpC).SaveTrackings(companyId, trackings.Cast<TrackingDto>())?.ToList<ITrackingDto>());
        }
        
        public ITrackingDto GetTrackingByName(int cpyId, string trackingName)
        {
            // Returns null when LogIn fails or no tracking comes back.
            ITrackingDto trackingDtos = null;
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient())
                    trackingDtos = new TrackingApiClient(httpClient).GetTrackingByName(cpyId, trackingName);
            return trackingDtos;
        }

        public List<ITrackingDto> GetAvailableTrackingsForManualBar(TrackingListFilterDto trackingListFilterDto)
        {
            // Behaves like GetNotCertifiedTrackings: null only when LogIn fails.
            List<ITrackingDto> trackingDtos = null;
            if (LogIn())
            {
                using var httpClient = GetHttpClient();
                try
                {
                    trackingDtos = new TrackingApiClient(httpClient)
                        .GetAvailableTrackingsForManualBar(trackingListFilterDto)
                        .ToList<ITrackingDto>();
                }
                finally
                {
                    trackingDtos ??= new List<ITrackingDto>();
                }
            }

            return trackingDtos;
        }

        public ITrackingValidationResultDto ValidateTracking(TrackingValidationInfoDto trackingValidationInfoDto)
        {
            // Null means either LogIn failed or the client returned no result. The two cases
            // cannot be told apart here.
            ITrackingValidationResultDto dto = null;
            if (LogIn())
                using (var httpClient = GetHttpClient())
                    dto = new TrackingApiClient(httpClient).ValidateTracking(trackingValidationInfoDto);

            return dto;
        }

        public ISupplierDto GetOrderSupplierFromTrackingId(int trackingId)
        {
            // The concrete SupplierDto result is returned through the ISupplierDto interface.
            return Get<SupplierDto>(httpC => new TrackingApiClient(httpC).GetOrderSupplierByTrackingId(trackingId));
        }

        public List<ITrackingDto> SaveTrackingHeats(List<ITrackingDto> trackings)
        {
            // Unlike SaveTrackings, the interface list goes to the client as is, without a cast to
            // TrackingDto.
            return Get(httpC => new TrackingApiClient(httpC).SaveTrackingHeats(trackings)?.ToList<ITrackingDto>());
        }
        
    }
}

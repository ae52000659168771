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
        public List<IInventoryDto> GetInventoryList(int cpyId, int inventoryId)
        {
            // Stays null when LogIn fails, so callers must tell "not logged in" (null) from
            // "nothing found" (empty list).
            List<IInventoryDto> inventoryDtos = null;
            if (LogIn())
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        inventoryDtos = new InventoryApiClient(httpClient)
                            .GetInventories(cpyId, inventoryId, InventoryExpandMode.Material, StockArticleExpandMode.Silo, ProductExpandMode.Reference).ToList();
                    }
                    catch (ApiException ex)
                    {
                        // Only a 404 is treated as "no inventories"; every other API error reaches
                        // the caller.
                        if (ex.StatusCode != HttpStatusCode.NotFound)
                            throw;
                    }
                    finally
                    {
                        // The finally runs even when a non-404 error is rethrown, but then the
                        // caller never sees the value; its effect is that a 404 yields an empty
                        // list instead of null.
                        inventoryDtos ??= new List<IInventoryDto>();
                    }
                }
            return inventoryDtos;
        }

        public List<IInventoryDto> SaveInventories(int companyId,
            List<IInventorySaveDto> inventorySaveDtoList, bool deleteNotInList)
        {
            var inventories = default(IEnumerable<InventoryDto>);

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    // Cast throws InvalidCastException if an element is not an InventorySaveDto.
                    inventories = new InventoryApiClient(httpClient)
                        .SaveInventories(companyId, deleteNotInList, true, inventorySaveDtoList?.Cast<InventorySaveDto>());
                }
            }

            // Null when LogIn fails or when the API returns null.
            return inventories?.ToList<IInventoryDto>();
        }

        public List<IInventoryDto> CreatePlateOffcutInventories(
            int companyId, List<IPlateOffcutInventorySaveDto> plateOffcutInventorySaveDtoList)
        {
            var inventories = default(IEnumerable<InventoryDto>);

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    inventories = new InventoryApiClient(httpClient)
                        .CreatePlateOffcutInventories(companyId, plateOffcutInventorySaveDtoList?.Cast<PlateOffcutInventorySaveDto>());
                }
            }

            return inventories?.ToList<IInventoryDto>();
        }

        public InventoryDtoList ProcessInventory(int companyId, DateTime? inventoryDate = null, 
            bool processAllProfileStock = false, bool processAllProductStock = false, bool processAllPlateStock = false)
        {
            InventoryDtoList inventoryDtoList = null;
            if (LogIn())
                using (var httpClient = GetHttpClient(null, 7200))
                {
                    var api = new InventoryApiClient(httpClient);
                    // Stays null when LogIn fails; otherwise the API result is wrapped in an
                    // InventoryDtoList.
                    inventoryDtoList = new InventoryDtoList(api.ProcessInventory(companyId, inventoryDate, processAllProfileStock, processAllProductStock, processAllPlateStock));
                }
            return inventoryDtoList;
        }
        
        public ImportInventoryDetailsResponse UploadInventories(int cpyId, int langNumber,
            IFileParameter importData, Unite displayUnitSystem)
        {
            ImportInventoryDetailsResponse res = null;
            // A null file returns null without logging in or calling the API.
            if (importData != null && LogIn())
                using (HttpClient httpClient = GetHttpClient(null, 120))
                    res = new InventoryApiClient(httpClient)
                        .UploadInventories(cpyId, langNumber, displayUnitSystem, importData as FileParameter);

            return res;
        }

        public List<ITrackingDto> GetNotCertifiedTrackings(int orderId)
        {
            // Null here means LogIn failed; an empty list means the call succeeded with no
            // results.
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
                    // This finally replaces null only on success paths; any exception still
                    // propagates, so callers get an empty list when the client returns nothing,
                    // never a null, once logged in.
                    trackingDtos ??= new List<ITrackingDto>();
                }
            }

            return trackingDtos;
        }

        public List<ITrackingDto> GetTrackingList(int cpyId,
            int trackingId,
            int profileId,
            int materialId,
            int treatmentId,
            int productId,
            double length = 0d,
            double width = 0d,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.Minimal)
        {
            // CompanyId is set here but StorageId, LocationId and DateTime are left at their
            // defaults; GetAvailableTrackings fills those instead.
            var trackingListFilterDto = new TrackingListFilterDto()
            {
                CompanyId = cpyId,
                TreatmentId = treatmentId,
                Length = length,
                Width = width,
                ExpandMode = trackingExpandMode,
                TrackingId = trackingId,
                MaterialId = materialId,
                CertificateExpandMode = certificateExpandMode,
                ProductId = productId,
                ProfileId = profileId
            };

            return GetTrackingList(trackingListFilterDto);
        }
        
        public List<ITrackingDto> GetTrackingList(TrackingListFilterDto trackingListFilterDto)
        {
            List<ITrackingDto> trackingDtos = null;
            if (LogIn())
            {
                using var httpClient = GetHttpClient();
                try
                {
                    trackingDtos = new TrackingApiClient(httpClient).GetTrackings(
                        trackingListFilterDto).ToList<ITrackingDto>();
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
            // Unlike the other methods, trackings is not null-checked: a null list throws
            // ArgumentNullException from Cast, and any element that is not a TrackingDto throws
            // InvalidCastException.
            return Get(httpC => new TrackingApiClient(httpC).SaveTrackings(companyId, trackings.Cast<TrackingDto>())?.ToList<ITrackingDto>());
        }
        
        public ITrackingDto GetTrackingByName(int cpyId, string trackingName)
        {
            // Null either when LogIn fails or when the API finds no match by name.
            ITrackingDto trackingDtos = null;
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient())
                    trackingDtos = new TrackingApiClient(httpClient).GetTrackingByName(cpyId, trackingName);
            return trackingDtos;
        }

        public List<ITrackingDto> GetAvailableTrackingsForManualBar(TrackingListFilterDto trackingListFilterDto)
        {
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
            ITrackingValidationResultDto dto = null;
            if (LogIn())
                using (var httpClient = GetHttpClient())
                    dto = new TrackingApiClient(httpClient).ValidateTracking(trackingValidationInfoDto);

            return dto;
        }

        public ISupplierDto GetOrderSupplierFromTrackingId(int trackingId)
        {
            return Get<SupplierDto>(httpC => new TrackingApiClient(httpC).GetOrderSupplierByTrackingId(trackingId));
        }

        public List<ITrackingDto> SaveTrackingHeats(List<ITrackingDto> trackings)
        {
            return Get(httpC => new TrackingApiClient(httpC).SaveTrackingHeats(trackings)?.ToList<ITrackingDto>());
        }
        
    }
}

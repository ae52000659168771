using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The inventory export call of the stock caller, moved here from its piece .CreatePlateOffcutInventories (out: most of its calls go to client
    // members in no part) because 053's inventory export dialog (Stock/FormStockInventoryExportManager) makes it;
    // the list, save, process and upload calls moved from .CreatePlateOffcutInventories too, for 053's inventories screen (FormStockInventoriesManager).
    internal partial class BackendApiCallerStockMgr
    {
        public System.IO.Stream DownloadInventories(int cpyId, DateTime dateExport, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock)
        {
            System.IO.Stream res = null;
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient(null, 120))
                {
                    var api = new InventoryApiClient(httpClient);
                    // The stream is taken out before the HttpClient is disposed; the caller owns
                    // it and must dispose it.
                    res = api.DownloadInventories(cpyId, dateExport, langNumber, withCombinationNotInStock, withProductsNotInStock)?.Stream;
                }

            return res;
        }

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
                        // Other-version expand modes joined to this tree's: the inventories with their stock article
                        // (Material -> StockArticle, whose profile/material/treatment/product the screen's rows read),
                        // the article and its product fully expanded (Silo/Reference -> All, chosen).
                        inventoryDtos = new InventoryApiClient(httpClient)
                            .GetInventories(cpyId, inventoryId, InventoryExpandMode.StockArticle, StockArticleExpandMode.All, ProductExpandMode.All).ToList();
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
    }
}

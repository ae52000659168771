/*
 * Turns a barcode scan into a one-unit stock decrement. The stock-movement overload resolves the
 * scanned plate into tracking, location, offcut and dimensions, then hands off to the tracking
 * overload. That overload loads the tracking, builds a save object from the scan and either
 * updates or deletes the matching inventory row. The file also holds a minute-precision comparison
 * between a stored inventory and a save object, an import routine that loads company parameters,
 * parses a file and processes the rows, and a helper that asks for PMP values with one movement
 * per stock article.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock.IO;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Service class for Inventory and his derivate objects, such as Tracking
    /// <list type="bullet">
    ///     <item>
    ///         <description><inheritdoc cref="IInventoryService.AddTrackings(int, IEnumerable{ITrackingToCreateDto}, ulong)"/></description>
    ///     </item>
    ///     <item>
    ///         <description><inheritdoc cref="IInventoryService.DeleteTrackings(HashSet{int})"/></description>
    ///     </item>
    ///     <item>
    ///         <description><inheritdoc cref="IInventoryService.GetTrackings(ITrackingListFilterDto)"/></description>
    ///     </item>
    ///     <item>
    ///         <description><inheritdoc cref="IInventoryService.UpdateTrackings(int, IEnumerable{ITrackingSaveDto})"/></description>
    ///     </item>
    /// </list>
    /// </summary>
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        #region METHODS

        #region INVENTORY

        #region INVENTORY - METHODS

        #region DecrementInventoryFromScan

        /// <inheritdoc />
        public IInventoryDto DecrementInventoryFromScan(ITrackingBarcodeArgsDto trackingBarcodeArgs)
        {
            // Check parameters
            if (trackingBarcodeArgs == null)
            {
                throw new ArgumentNullException(nameof(trackingBarcodeArgs));
            }

            // Get the Tracking from TrackingId
            ITrackingDto tracking = null;

            // When the id is not valid or no tracking is found, tracking stays null and no
            // inventory is returned.
            if (trackingBarcodeArgs.TrackingId > 0)
            {
                // The expand flags ask for basic info plus the stock article; the tracking's
                // StockArticleId, Id and CompanyId are all read further down.
                ITrackingListFilterDto trackingListFilterDto = new TrackingListFilterDto
                {
                    TrackingId = trackingBarcodeArgs.TrackingId.GetValueOrDefault(),
                    ExpandMode = TrackingExpandMode.BasicInfo | TrackingExpandMode.StockArticle
                };
                List<ITrackingDto> trackingList = trackingService.Value.GetTrackings(trackingListFilterDto);
                // The null-conditional count covers both a null list and an empty one; in either
                // case tracking stays null.
                if (trackingList?.Count > 0)
                {
                    // Only the first match is used if the filter returns several trackings.
                    tracking = trackingList.First();
                }
            }

            // A TrackingId that is null, zero or negative never enters the lookup above, so it
            // also ends here with a null result rather than an exception.
            if (tracking is null)
            {
                return null;
            }

            // Prepare InventorySaveDto
            IInventorySaveDto inventoryDto = new InventorySaveDto();

            // DateTime
            if (trackingBarcodeArgs.DateTime <= DateTime.MinValue)
            {
                // DateTime.MinValue, which is also the default of an unset DateTime, counts as
                // missing and is replaced by the local current time.
                inventoryDto.InventoryDateTime = DateTime.Now;
            }
            else
            {
                inventoryDto.InventoryDateTime = trackingBarcodeArgs.DateTime;
            }

            // Length (optional)
            if (trackingBarcodeArgs.Length > 0)
            {
                // Zero or negative lengths are not copied, so the save object keeps its own
                // default value.
                inventoryDto.Length = trackingBarcodeArgs.Length;
            }

            // Width (optional)
            if (trackingBarcodeArgs.Width > 0)
            {
                inventoryDto.Width = trackingBarcodeArgs.Width;
            }

            // StockArticleId
            inventoryDto.StockArticleId = tracking.StockArticleId;

            // TrackingId
            inventoryDto.TrackingId = tracking.Id;

            // PlateOffcutId (optional)
            inventoryDto.PlateOffcutId = trackingBarcodeArgs.PlateOffcutId;

            // LocationId (optional)
            inventoryDto.LocationId = trackingBarcodeArgs.LocationId;

            // Get Inventory by trackingId
            List<IInventoryDto> inventories =
                GetInventory(tracking.CompanyId, null, new HashSet<int> { tracking.Id });
            // The lookup is by company and the tracking id. Rows for other stock articles are
            // ignored, and only the first matching row is decremented.
            IInventoryDto inventory = inventories?.FirstOrDefault(inv => inv.StockArticleId == tracking.StockArticleId);
            List<IInventoryDto> result = null;

            if (inventory is not null)
            {
                inventoryDto.InventoryId = inventory.Id;
                // The save object also carries the scanned date, location, offcut and dimensions,
                // so an update writes those over the stored row along with the new quantity. For
                // example, a quantity of 3 becomes 2 and is updated, while 1 becomes 0 and the row
                // is deleted.
                inventoryDto.Quantity = inventory.Quantity - 1;

                if (inventoryDto.Quantity > 0)
                {
                    result = UpdateInventories(inventory.CompanyId,
                                               new List<IInventorySaveDto> { inventoryDto });
                }
                else
                {
                    // Result stays null on this path, so a deletion returns null just like the
                    // case where no inventory row matched.
                    DeleteInventories(new HashSet<int> { inventoryDto.InventoryId });
                }
            }

            IInventoryDto returnedInventory = null;

            // If the inventory has been updated, return it
            if (result != null && result.Count > 0)
            {
                // Only the first updated row is returned, although UpdateInventories returns a
                // list.
                returnedInventory = result.First();
            }

            return returnedInventory;
        }

        /// <inheritdoc />
        public IInventoryDto DecrementInventoryFromScan(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            if (stockMovementBarcodeArgs == null)
            {
                throw new ArgumentNullException(nameof(stockMovementBarcodeArgs));
            }

            // Create TrackingBarcodeArgs
            ITrackingBarcodeArgsDto trackingBarcodeArgs = null;

            // Retrieve TrkBarcodeIf for StockMovement's plate cridentials
            ITrackingBarcodeInfoDto trackingBarcodeInfo =
                stockMovementService.Value.GetTrackingBarcodeInfos(stockMovementBarcodeArgs);
            // When no barcode info is found, trackingBarcodeArgs stays null, and the overload call
            // below then throws ArgumentNullException.
            if (trackingBarcodeInfo is not null)
            {
                if (stockMovementBarcodeArgs is not null)
                {
                    // A missing offcut maps to a null PlateOffcutId. Location and Tracking are
                    // dereferenced directly, so the barcode info must carry both.
                    trackingBarcodeArgs = new TrackingBarcodeArgsDto
                    {
                        DateTime = stockMovementBarcodeArgs.DateTime,
                        LocationId = trackingBarcodeInfo.Location.Id,
                        PlateOffcutId = trackingBarcodeInfo.PlateOffcut is null ? (int?)null : trackingBarcodeInfo.PlateOffcut.Id,
                        TrackingId = trackingBarcodeInfo.Tracking.Id,
                        Length = trackingBarcodeInfo.Length,
                        Width = trackingBarcodeInfo.Width
                    };
                }
            }

            // Call the overload method
            return this.DecrementInventoryFromScan(trackingBarcodeArgs);
        }
        #endregion

        #region IsInventoryEqual
        private bool IsInventoryEqual(IInventoryDto inventoryDto, IInventorySaveDto inventorySaveDto)
        {
            if (inventoryDto.StockArticleId == inventorySaveDto.StockArticleId &&
                inventoryDto.InventoryDateTime.Date == inventorySaveDto.InventoryDateTime.Date &&
                inventoryDto.InventoryDateTime.TimeOfDay.Hours == inventorySaveDto.InventoryDateTime.TimeOfDay.Hours &&
                inventoryDto.InventoryDateTime.TimeOfDay.Minutes == inventorySaveDto.InventoryDateTime.TimeOfDay.Minutes &&
                inventoryDto.TrackingId == inventorySaveDto.TrackingId &&
                inventoryDto.LocationId == inventorySaveDto.LocationId &&
                inventoryDto.PlateOffcutId == inventorySaveDto.PlateOffcutId &&
                inventoryDto.Length.ToDouble() == inventorySaveDto.Length.ToDouble() &&
                inventoryDto.Width.ToDouble() == inventorySaveDto.Width.ToDouble())
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion

        #region INVENTORY - IMPORT/EXPORT

        #region Import
        /// <summary>
        /// Import Inventory from input file
        /// </summary>
        /// <returns></returns>
        private ImportInventoryDetailsResponse ProcessImportData(int cpyId, int langNumber, string fileExtension, Stream fileContent)
        {
            // Init important parameters
            ImportInventoryDetailsResponse result;
            bool isValuationEnabled;
            bool isProductManagementEnabled;
            StockValuationType stockValuationType;
            List<InventoryDto> inventoriesDto;

            // The configuration is cast to SolveVanBaseConfiguration so that the product-existence
            // and valuation-type parameters are loaded before the flags below are read.
            Objects.Base.ICompanyConfiguration cpyConfig = SpConfiguration.Value.GetCompanyConfiguration(cpyId);

            ((SolveVanBaseConfiguration)cpyConfig).LoadParameters(new string[]
            {
                SpParameter.P_COMPANY_VALIDATE_PRODUCT_EXISTENCE_DURING_STOCK_IMPORTS,
                SpParameter.P_STOCK_VALUATION_TYPE,
            });

            // Load parameters
            isValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled;
            // Each flag is read through a fresh GetCompanyConfiguration call for the same company
            // id.
            isProductManagementEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ProductsManagementEnabled;
            stockValuationType = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationType;
            // The translated labels for the inventory date key are passed to the parser.
            List<string> tradList = tradService.Value.GetTradList(null, InventoryImport.GetTradKeyInventoryDate());


            //Parse from Excel Format
            inventoriesDto = new List<InventoryDto>();

            result = new ImportInventoryDetailsResponse();
            // Import fills inventoriesDto in place and returns the errors separately. A file can
            // therefore yield both errors and parsed rows.
            result.ErrorList = InventoryImport.Import(tradList, fileExtension, fileContent, cpyId, inventoriesDto, isValuationEnabled, isProductManagementEnabled);

            // The rows are checked, priced and filed by status only when at least one row was
            // imported; otherwise ProcessedInventories stays unset.
            if (inventoriesDto.Count > 0)
            {
                result.ProcessedInventories = ProcessImportedInventories(inventoriesDto, cpyId, isProductManagementEnabled, isValuationEnabled, stockValuationType);
            }

            return result;
        }

        /// <summary>
        /// Builds one filler movement for each distinct stock article and passes the fillers to
        /// GetPMP. The first inventory seen for an article supplies the company and movement date;
        /// later ones are skipped. For example, inventories with articles 5, 5 and 7 give two
        /// fillers, 5 dated by the first inventory and 7.
        /// </summary>
        private List<IStockMovementDto> GetPMPForInventories(IEnumerable<IInventoryDto> inventoryList)
        {
            List<IStockMovementDto> movementsFillers = new();

            foreach (IInventoryDto inventory in inventoryList)
            {
                // The distinct check is a linear search over the fillers gathered so far, so the
                // cost grows with the square of the number of distinct articles.
                if (movementsFillers.FirstOrDefault(mf => mf.StockArticleId == inventory.StockArticleId) is null)
                {
                    movementsFillers.Add(new StockMovementDto
                    {
                        StockArticleId = inventory.StockArticleId,
                        CompanyId = inventory.CompanyId,
                        MvtDateTime = inventory.InventoryDateTime
                    });
                }
            }
            // Returns whatever GetPMP yields for the fillers; an empty input list sends an empty
            // filler list.
            return stockMovementService.Value.GetPMP(movementsFillers);
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}

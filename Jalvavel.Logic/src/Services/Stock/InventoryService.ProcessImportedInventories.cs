/*
 * Validates and resolves a batch of imported inventory rows for one company and groups them by
 * import status. Lookup data (profiles, materials, treatments, products, stock articles, storages,
 * units, locations, plus the trackings and plate offcuts named in the batch) is loaded once before
 * the loop, and suppliers are loaded only when first needed. Each row's names are matched against
 * that data, repository ids and entities are copied onto the row, and every failed check is
 * reported through SetInventoryStatus with the same processedInventories and translatedKeys. Rows
 * that need a weighted average price are queued and priced in one call after the loop. Rows whose
 * ErrorMessage is still empty at the end are then marked Success.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using ImportedDataStatus = ZalneBex.IO.FileStreamHelper.ImportedDataStatus;
using Msg = ZalneBex.Messages;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        /// <summary>
        /// Returns the processedInventories dictionary built up by the SetInventoryStatus calls. A
        /// row is not dropped at its first failure: the checks keep running, so one row can be
        /// reported several times, for example once for an unknown storage and again for an unknown
        /// location.
        /// </summary>
        private Dictionary<ImportedDataStatus, List<InventoryDto>> ProcessImportedInventories(
            List<InventoryDto> inventoriesDto, int cpyId, bool isProductManagementEnabled,
            bool isValuationEnabled, StockValuationType stockValuationType)
        {
            var processedInventories = new Dictionary<ImportedDataStatus, List<InventoryDto>>();
            // Shared by every SetInventoryStatus call in this run, so it lives for the whole batch
            // rather than for one row.
            var translatedKeys = new Dictionary<string, string>();


            var profiles = baseInfoService.Value.GetProfiles();
            var materials = baseInfoService
                .Value.GetMaterials(MaterialExpandMode.Default, cpyId);
            var treatments = baseInfoService.Value.GetTreatments(TreatmentExpandMode.Default, cpyId);
            // Stays null when product management is disabled; the product branch below is only
            // entered when the flag is set, so it is never read while null.
            List<IProductDto> productEnumerable = null;
            if (isProductManagementEnabled)
                productEnumerable = baseInfoService.Value.GetAllProducts(ProductExpandMode.Default);
            // This list is added to when a missing stock article is created, so later rows with
            // the same combination find the new article instead of creating another.
            var stockArticles = stockManagementService.Value
                .GetStockArticles(-1, -1, -1, -1, -1, false, false, false, null, cpyId, StockArticleExpandMode.None, ProductExpandMode.None);

            var storages = baseInfoService.Value.GetStorages(cpyId);
            // Loaded lazily inside the loop, only when a row carries a certificate or heat numbers
            // with a supplier name.
            List<ISupplierDto> suppliers = null;
            var units = baseInfoService.Value.GetActiveUnits();
            var locations = baseInfoService.Value.GetLocations(cpyId, null);

            // Only the distinct tracking numbers present in the batch are fetched, in a single
            // call, and the call is skipped when there are none.
            var trackingNumbers = inventoriesDto.Where(x => x.Tracking.Number != null)
                .Select(x => x.Tracking.Number).Distinct().ToHashSet();
            var tracking = new List<ITrackingDto>();
            if (trackingNumbers != null && trackingNumbers.Any())
            {
                tracking = trackingService.Value.GetTrackingsByNumbers(cpyId, trackingNumbers);
            }
            // Plate offcuts are fetched the same way, by the distinct names used in the batch.
            var plateOffcutNames = inventoriesDto.Where(x => x.PlateOffcut.Name != null).Select(x => x.PlateOffcut.Name)
                .Distinct().ToHashSet();
            var plateOffcut = new List<IPlateOffcutDto>();
            if (plateOffcutNames != null && plateOffcutNames.Any())
            {
                plateOffcut = nestingService.Value.GetPlateOffcutByNames(cpyId, plateOffcutNames);
            }
            // Rows queued here get their price from GetPMPForInventories after the loop instead of
            // from the import.
            var pmpInventory = new List<IInventoryDto>();
            foreach (var inventoryDto in inventoriesDto)
            {
                inventoryDto.CompanyId = cpyId;
                // Becomes true only in the product branch; when true, the length, width and plate
                // offcut checks are skipped and those values are cleared.
                var identifiedStockArticle = false;
                IStockArticleDto stockArtInRepo = null;
                // A profile plus material identification takes precedence; a product name is only
                // considered when either of those names is empty.
                if (!string.IsNullOrEmpty(inventoryDto.StockArticle.Profile.Name) &&
                    !string.IsNullOrEmpty(inventoryDto.StockArticle.Material.Name))
                {
                    var profile = profiles.FirstOrDefault(
                        x => x.Name == inventoryDto.StockArticle.Profile.Name);
                    if (profile != null)
                    {
                        inventoryDto.StockArticle.ProfileId = profile.Id;
                    }

                    var material = materials.FirstOrDefault(
                        x => x.Name == inventoryDto.StockArticle.Material.Name);
                    if (material != null)
                    {
                        inventoryDto.StockArticle.MaterialId = material.Id;
                    }

                    // A treatment is optional: an empty name means "no treatment" and does not
                    // block the lookup, but a non-empty name that matches nothing is an error.
                    var isTreatmentNameNotEmpty = !string.IsNullOrEmpty(inventoryDto.StockArticle.Treatment.Name);
                    ITreatmentDto treatment = null;
                    if (isTreatmentNameNotEmpty)
                    {
                        treatment = treatments != null
                            ? treatments.FirstOrDefault(x => x.Name == inventoryDto.StockArticle.Treatment.Name)
                            : null;
                        if (treatment != null)
                        {
                            inventoryDto.StockArticle.TreatmentId = treatment.Id;
                        }
                    }

                    // The stock article lookup runs only when every given name resolved. The match
                    // compares the ids written onto the row just above, so with no treatment name
                    // it uses whatever TreatmentId the row already holds.
                    if (profile != null && material != null && (treatment != null || !isTreatmentNameNotEmpty))
                    {
                        stockArtInRepo = stockArticles.FirstOrDefault(x =>
                            x.ProfileId == inventoryDto.StockArticle.ProfileId &&
                            x.MaterialId == inventoryDto.StockArticle.MaterialId &&
                            x.TreatmentId == inventoryDto.StockArticle.TreatmentId);

                        if (stockArtInRepo == null)
                        {
                            // The combination has no stock article yet, so one is created from the
                            // resolved ids.
                            stockArtInRepo = stockManagementService.Value.CreateStockArticle(
                                inventoryDto.StockArticle.ProfileId,
                                inventoryDto.StockArticle.MaterialId,
                                inventoryDto.StockArticle.TreatmentId, null, null, null);
                            if (stockArtInRepo != null)
                            {
                                stockArticles.Add(stockArtInRepo);
                            }
                        }

                        if (stockArtInRepo != null)
                        {
                            //Put correct profile into the inventory
                            inventoryDto.StockArticle.Profile = profile as ProfileDto;
                            // Density is taken from the repository material, not from the imported
                            // one.
                            inventoryDto.StockArticle.Material.Density = material.Density;
                        }
                    }
                    else
                    {
                        // Each unresolved part is reported separately, so an unknown profile and
                        // an unknown material give two errors on the same row.
                        if (profile is null)
                            SetInventoryStatus(inventoryDto, Msg.ProfileNotFoundError,
                                inventoryDto.StockArticle.Profile.Name, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                        if (material is null)
                            SetInventoryStatus(inventoryDto, Msg.MaterialNotFoundError,
                                inventoryDto.StockArticle.Material.Name, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                        if (isTreatmentNameNotEmpty && treatment is null)
                            SetInventoryStatus(inventoryDto, Msg.TreatementNotFoundError,
                                inventoryDto.StockArticle.Treatment.Name, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                    }
                }
                else if (isProductManagementEnabled &&
                         !string.IsNullOrEmpty(inventoryDto.StockArticle.Product.Name))
                {
                    // Exact, case-sensitive name match against all products, which were loaded
                    // without a company filter.
                    var product = productEnumerable.FirstOrDefault(x => x.Name == inventoryDto.StockArticle.Product.Name);
                    if (product == null)
                    {
                        SetInventoryStatus(inventoryDto, Msg.ProductNotFoundError,
                            inventoryDto.StockArticle.Product.Name, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                    }
                    else
                    {
                        inventoryDto.StockArticle.ProductId = product.Id;
                        // Product-based stock articles are matched by ProductId alone.
                        stockArtInRepo = stockArticles.FirstOrDefault(x => x.ProductId == product.Id);
                        if (stockArtInRepo == null)
                        {
                            stockArtInRepo = stockManagementService.Value.CreateStockArticle(
                                null, null, null, null, product.Id, null);
                            if (stockArtInRepo != null)
                            {
                                stockArticles.Add(stockArtInRepo);
                            }
                        }

                        if (stockArtInRepo != null)
                        {
                            identifiedStockArticle = true;
                        }
                    }
                }
                else
                {
                    // Reached when the profile or material name is missing and the row has no
                    // usable product name, or product management is off.
                    SetInventoryStatus(inventoryDto, Msg.StockaArticleNotFoundError, null,
                        ImportedDataStatus.Error, processedInventories, translatedKeys);
                }

                // Swaps in the repository stock article and its valuation unit. This has to happen
                // before the tracking check, which compares against the StockArticleId set here.
                // The unit is null when ValuationUnitId is not among the active units.
                if (stockArtInRepo != null &&
                    inventoryDto.StockArticleId != stockArtInRepo.Id)
                {
                    inventoryDto.StockArticle = stockArtInRepo as StockArticleDto;
                    inventoryDto.StockArticleId = stockArtInRepo.Id;
                    inventoryDto.StockArticleName = stockArtInRepo.Name;
                    var unit = units.FirstOrDefault(x => x.Id == stockArtInRepo.ValuationUnitId);
                    inventoryDto.StockArticle.ValuationUnit = unit as UnitDto;
                    inventoryDto.StockArticle.ValuationUnitId = stockArtInRepo.ValuationUnitId;
                }

                // Storage and location are resolved by exact name. Only on a match are the
                // repository id, name and, for storage, MaxLength copied onto the row.
                var storage =
                    storages.FirstOrDefault(x => x.Name == inventoryDto.Storage.Name);
                if (storage == null)
                {
                    SetInventoryStatus(inventoryDto, Msg.StorageDoesNotExistError,
                        inventoryDto.Storage.Name, ImportedDataStatus.Error,
                        processedInventories, translatedKeys);
                }
                else
                {
                    inventoryDto.Storage.Id = storage.Id;
                    inventoryDto.Storage.Name = storage.Name;
                    inventoryDto.Storage.MaxLength = storage.MaxLength;
                    inventoryDto.StorageId = storage.Id;
                }


                var location =
                    locations.FirstOrDefault(x => x.Name == inventoryDto.Location.Name);
                if (location == null)
                {
                    SetInventoryStatus(inventoryDto, Msg.LocationDoesNotExistError,
                        inventoryDto.Location.Name, ImportedDataStatus.Error,
                        processedInventories, translatedKeys);
                }
                else
                {
                    inventoryDto.Location.Id = location.Id;
                    inventoryDto.Location.Name = location.Name;
                    inventoryDto.LocationId = location.Id;
                }

                // Clearing Tracking for an empty number matters later: the zero-quantity check and
                // the piece-meter price check both test Tracking for null.
                if (string.IsNullOrEmpty(inventoryDto.Tracking.Number))
                {
                    inventoryDto.Tracking = null;
                }
                else
                {
                    var trackingInRepo =
                        tracking != null
                            ? tracking.FirstOrDefault(x => x.Number == inventoryDto.Tracking.Number)
                            : null;
                    // A tracking number must exist and also belong to the row's resolved stock
                    // article. A number known only under another article is reported as not
                    // compatible.
                    if (trackingInRepo == null || trackingInRepo.StockArticleId !=
                        inventoryDto.StockArticleId)
                    {
                        SetInventoryStatus(inventoryDto, Msg.TrackingNumberDoesNotExistOrNotCompatibleError,
                            inventoryDto.Tracking.Number, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                    }
                    else
                    {
                        inventoryDto.Tracking = trackingInRepo as TrackingDto;
                        inventoryDto.TrackingId = trackingInRepo.Id;
                        inventoryDto.TrackingName = trackingInRepo.Number;
                        // Blank certificate, heat and supplier values are turned into nulls only
                        // in this matched-tracking branch; elsewhere they keep their imported
                        // text.
                        if (string.IsNullOrWhiteSpace(inventoryDto.CertificateNumber))
                        {
                            inventoryDto.CertificateNumber = null;
                        }
                        if (string.IsNullOrWhiteSpace(inventoryDto.HeatNumbers))
                        {
                            inventoryDto.HeatNumbers = null;
                        }
                        if (inventoryDto.Supplier != null)
                        {
                            if (string.IsNullOrWhiteSpace(inventoryDto.Supplier.Name))
                            {
                                inventoryDto.Supplier = null;
                                inventoryDto.SupplierId = null;
                            }
                        }

                    }
                }

                // A zero quantity is an error when ImportQuantity holds some other text than the
                // Msg.CanNotReadQuantity marker. When it equals the marker, the row fails only if
                // it has no tracking, so a tracked row may carry quantity 0 without a quantity
                // error.
                if (inventoryDto.Quantity == 0)
                {
                    if (inventoryDto.ImportQuantity != Msg.CanNotReadQuantity)
                        SetInventoryStatus(inventoryDto, Msg.QuantityNotValidError, inventoryDto.ImportQuantity,
                            ImportedDataStatus.Error, processedInventories, translatedKeys);
                    else if (inventoryDto.Tracking == null)
                        SetInventoryStatus(inventoryDto, Msg.TrackingNumberDoesNotExistOrNotCompatibleError,
                            null, ImportedDataStatus.Error, processedInventories, translatedKeys);
                }

                if (!identifiedStockArticle)
                {
                    // A zero Length with raw import text gets a second parse through
                    // ConversionFunctions. Only a positive result is kept, so text that converts
                    // to 0 still leads to the length error below.
                    if (inventoryDto.Length == 0)
                    {
                        if (!string.IsNullOrEmpty(inventoryDto.ImportLength))
                        {
                            if (ConversionFunctions.CanBePiedPouce(inventoryDto.ImportLength))
                            {
                                double pp = ConversionFunctions.GetPiedPouce(inventoryDto.ImportLength);
                                if (pp > 0)
                                {
                                    inventoryDto.Length = pp;
                                }
                            }
                        }
                    }
                    if (inventoryDto.Length == 0)
                    {
                        SetInventoryStatus(inventoryDto, Msg.LengthNotValidError,
                            inventoryDto.ImportLength, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                    }


                    // Width gets the same fallback parse as Length.
                    if (inventoryDto.Width == 0)
                    {
                        if (!string.IsNullOrEmpty(inventoryDto.ImportWidth))
                        {
                            if (ConversionFunctions.CanBePiedPouce(inventoryDto.ImportWidth))
                            {
                                double pp = ConversionFunctions.GetPiedPouce(inventoryDto.ImportWidth);
                                if (pp > 0)
                                {
                                    inventoryDto.Width = pp;
                                }
                            }
                        }
                    }
                    
                    // A width error is raised in three cases: a plate profile with zero width, a
                    // non-plate (or unknown) profile with a positive width, and any width text on
                    // a row with no resolved stock article. Width is reset to 0 in every case,
                    // which also affects the max-length and plate offcut checks below.
                    if ((inventoryDto.Width == 0 && inventoryDto.StockArticle.Profile?.Category.IsPlate() == true) || (inventoryDto.Width > 0 && inventoryDto.StockArticle.Profile?.Category.IsPlate() != true) || (!string.IsNullOrWhiteSpace(inventoryDto.ImportWidth) && stockArtInRepo == null))
                    {
                        SetInventoryStatus(inventoryDto, Msg.WidthNotValidError,
                            inventoryDto.ImportWidth, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                        inventoryDto.Width = 0;
                    }

                    // Applies only when the storage defines a positive MaxLength. For plates,
                    // width is checked against the same limit: with MaxLength 6000, a 6500 bar
                    // fails, and so does a 3000 x 7000 plate.
                    if (inventoryDto.Storage?.MaxLength > 0)
                    {
                        if (inventoryDto.Length > inventoryDto.Storage.MaxLength ||
                            (inventoryDto.StockArticle.Profile?.Category.IsPlate() == true &&
                             inventoryDto.Width > inventoryDto.Storage.MaxLength))
                        {
                            SetInventoryStatus(inventoryDto, Msg.MaximumLength, null,
                                ImportedDataStatus.Error, processedInventories, translatedKeys);
                        }
                    }

                    // An offcut name must match a fetched offcut with the same profile, material
                    // and treatment (a null treatment id counts as 0 on both sides) and exactly
                    // the same length and width. A 2000 x 1000 offcut therefore fails if this
                    // row's width was reset to 0 above.
                    if (string.IsNullOrEmpty(inventoryDto.PlateOffcut.Name))
                    {
                        inventoryDto.PlateOffcut = null;
                    }
                    else
                    {
                        var plateOffcutInRepo =
                            plateOffcut.FirstOrDefault(x => x.Name == inventoryDto.PlateOffcut.Name);
                        if (plateOffcutInRepo != null &&
                            plateOffcutInRepo.ProfileId == inventoryDto.StockArticle.ProfileId &&
                            plateOffcutInRepo.MaterialId == inventoryDto.StockArticle.MaterialId &&
                            (plateOffcutInRepo.TreatmentId ?? 0) == (inventoryDto.StockArticle.TreatmentId ?? 0) &&
                            plateOffcutInRepo.Length == inventoryDto.Length &&
                            plateOffcutInRepo.Width == inventoryDto.Width)
                        {
                            inventoryDto.PlateOffcut = plateOffcutInRepo as PlateOffcutDto;
                            inventoryDto.PlateOffcutId = plateOffcutInRepo.Id;
                            inventoryDto.PlateOffcutName = plateOffcutInRepo.Name;
                        }
                        else
                        {
                            SetInventoryStatus(inventoryDto, Msg.PlateOffcutNotCompatibleError,
                                inventoryDto.PlateOffcut.Name, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                        }
                    }
                }
                else
                {
                    // Product-based articles carry no dimensions or offcut, so any imported values
                    // are dropped.
                    inventoryDto.Length = 0;
                    inventoryDto.Width = 0;
                    inventoryDto.PlateOffcut = null;
                }

                // Heat numbers need a certificate number. The value passed is the blank
                // CertificateNumber, not the heat numbers.
                if (!string.IsNullOrWhiteSpace(inventoryDto.HeatNumbers) &&
                    string.IsNullOrWhiteSpace(inventoryDto.CertificateNumber))
                {
                    SetInventoryStatus(inventoryDto, Msg.RedundantCertificateOrHeatNumberEntryError,
                        inventoryDto.CertificateNumber, ImportedDataStatus.Error,
                        processedInventories, translatedKeys);
                }

                // A supplier is required whenever a certificate or heat numbers are present. The
                // name is captured first because Supplier is nulled before the error is reported.
                if (!string.IsNullOrWhiteSpace(inventoryDto.CertificateNumber) ||
                    !string.IsNullOrWhiteSpace(inventoryDto.HeatNumbers))
                {
                    var supplierName = inventoryDto.Supplier?.Name;
                    if (string.IsNullOrWhiteSpace(inventoryDto.Supplier?.Name))
                    {
                        inventoryDto.Supplier = null;
                    }
                    else
                    {
                        // The supplier list is fetched on first use only and then reused for the
                        // rest of the batch.
                        if (suppliers is null)
                            suppliers = orderService.Value.GetOrderSuppliers(cpyId);
                        var supplierInRepo = suppliers.FirstOrDefault(x => x.Name == inventoryDto.Supplier.Name);
                        if (supplierInRepo != null)
                        {
                            inventoryDto.Supplier = supplierInRepo as SupplierDto;
                            inventoryDto.SupplierId = supplierInRepo.Id;
                        }
                        else
                        {
                            inventoryDto.Supplier = null;
                        }
                    }

                    if (inventoryDto.Supplier == null)
                    {
                        SetInventoryStatus(inventoryDto, Msg.SupplierNotFound,
                            supplierName, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                    }
                }
                else
                {
                    // With no certificate or heat data the supplier is discarded; SupplierId is
                    // not cleared on this path.
                    inventoryDto.Supplier = null;
                }

                // Price handling depends on valuation. When valuation is off, any price is
                // dropped. With article price valuation, a missing or zero price is an error if
                // price text was supplied (it could not be read); otherwise the row is queued for
                // a weighted average price, but only if no error has been recorded on it so far.
                if (!isValuationEnabled)
                {
                    inventoryDto.Price = null;
                }
                else if (stockValuationType == StockValuationType.ArticlePriceValuation)
                {
                    if ((inventoryDto.Price ?? 0) == 0)
                    {
                        if (!string.IsNullOrEmpty(inventoryDto.ImportPrice))
                        {
                            inventoryDto.Price = null;
                            SetInventoryStatus(inventoryDto, Msg.CanNotReadPrice,
                                inventoryDto.ImportPrice, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                        }
                        else if (string.IsNullOrEmpty(inventoryDto.ErrorMessage))
                        {
                            pmpInventory.Add(inventoryDto);
                        }
                        else
                        {
                            inventoryDto.Price = null;
                        }
                    }
                }
                else if (stockValuationType == StockValuationType.PieceMeterPriceValuation)
                {
                    // With piece-meter valuation, a tracked row takes its price from the
                    // tracking's batch price, so the imported price is always cleared. A missing
                    // or zero batch price is an error, and continue skips the untracked price
                    // check.
                    if (inventoryDto.Tracking?.Id > 0)
                    {
                        if ((inventoryDto.Tracking.BatchPrice ?? 0) == 0)
                        {
                            inventoryDto.Price = null;
                            SetInventoryStatus(inventoryDto, Msg.BatchPriceNotFound,
                                null, ImportedDataStatus.Error,
                                processedInventories, translatedKeys);
                        }
                        else
                        {
                            inventoryDto.Price = null;
                        }

                        continue;
                    }

                    // An untracked row under piece-meter valuation must bring its own non-zero
                    // price.
                    if ((inventoryDto.Price ?? 0) == 0)
                    {
                        inventoryDto.Price = null;
                        SetInventoryStatus(inventoryDto, Msg.CanNotReadPrice,
                            inventoryDto.ImportPrice, ImportedDataStatus.Error,
                            processedInventories, translatedKeys);
                    }
                }




            }

            // All queued rows are priced in a single GetPMPForInventories call and matched back by
            // InventoryId equal to the row's Id. The price is cleared either way; only a missing
            // or zero result is reported. Such a late error still keeps the row out of the success
            // set, because that filter runs after this block.
            if (pmpInventory.Any())
            {
                var pmpedInventories = GetPMPForInventories(pmpInventory);
                foreach (var i in pmpInventory)
                {
                    var pmpedInventory = pmpedInventories.FirstOrDefault(x =>
                        x.InventoryId == i.Id);
                    if ((pmpedInventory?.Price ?? 0) == 0)
                    {
                        i.Price = null;
                        SetInventoryStatus(i as InventoryDto, Msg.WeightedAveragePriceNotFound, null,
                            ImportedDataStatus.Error, processedInventories, translatedKeys);
                    }
                    else
                    {
                        i.Price = null;
                    }
                }
            }

            // Success is decided only after every check, including the weighted average pricing,
            // by testing that ErrorMessage is still empty.
            var inventoriesToSave = inventoriesDto.Where(x => string.IsNullOrEmpty(x.ErrorMessage)).ToList();
            if (inventoriesToSave.Any())
            {
                foreach (var inventory in inventoriesToSave)
                    SetInventoryStatus(inventory, null, null, ImportedDataStatus.Success,
                        processedInventories, translatedKeys);
            }

            return processedInventories;
        }


    }
}

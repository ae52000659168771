/*
 * Checks whether an inventory count can be recorded for one stock position and builds the pair of
 * inventory movements that record it. A position is matched on tracking, length, width, plate
 * offcut and location. Validation replays that position's movements in date order from the given
 * quantity. It fails when an inventory movement already exists, when the running quantity drops
 * below zero, or when the result is below the booked quantity of the matching final level.
 * CreateMovementOutStockInventory runs first, and its result feeds CreateMovementInStockInventory,
 * which uses it for missing fields and, under AjustPriceAlways, for the price.
 */
using System.Collections.Generic;
using System.Linq;

//Models
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;

//Services
using ValvoNia.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Stock;

//Enums
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    partial class InventoryService : ServiceBase, IInventoryService
    {
        (bool, string) IInventoryService.ValidStockMovementAndPlateOffcut(
           List<IStockMovementDto> stockMovements,
           List<IStockLevelDto> stockFinalLevels,
           int? trackingId,
           double? length,
           double? width,
           int? plateOffcutId,
           int locationId,
           double quantity)
        {
            // A movement with no tracking matches only a null trackingId, and a missing length,
            // width or offcut id counts as 0 on both sides. Ordering by date lets the replay below
            // follow the quantity as it changed. If stockMovements is null, the whole chain is
            // null and both movement checks are skipped.
            var validMvts = stockMovements?
                        .Where(mvt => mvt.Tracking?.Id == trackingId
                        && mvt.Length == (length ?? 0)
                        && mvt.Width == (width ?? 0)
                        && (mvt.PlateOffcut?.Id ?? 0) == (plateOffcutId ?? 0)
                        && mvt.Location?.Id == locationId
                        )
                        .OrderBy(mvt => mvt.MvtDateTime);
            // Any existing inventory movement on this position fails the validation before any
            // quantity is replayed.
            var inventoryValidMvts = validMvts?.Where(mvt => mvt.MvtOrigin == StockMovementOrigin.StockInventory);
            if (inventoryValidMvts != null && inventoryValidMvts.Any())
            {
                return (false, GetTranslatedKey(tradService, translatedKeys, "InvalidInventoryMvtNotFound", (int)mainLanguage));
            }
            // The replay starts from the passed quantity. For example, quantity 5 with movements
            // out 3, in 2, out 6 gives 2, 4, then -2, which fails on the third movement. Types
            // other than Incoming and Outgoing leave the total unchanged but are still checked.
            double stockQuantity = quantity;
            if (validMvts != null)
            {
                foreach (var mvt in validMvts)
                {
                    if (mvt.MvtType == StockMovementType.Incoming)
                    {
                        stockQuantity += mvt.Quantity;
                    }
                    else if (mvt.MvtType == StockMovementType.Outgoing)
                    {
                        stockQuantity -= mvt.Quantity;
                    }
                    if (stockQuantity < 0)
                    {
                        return (false, GetTranslatedKey(tradService, translatedKeys, "InvalidInventoryEmptyStock", (int)mainLanguage)); ;
                    }
                }
            }
            if (stockFinalLevels != null)
            {
                // The final level uses the same zero defaults for length and width; when no level
                // matches, the booked-quantity check is skipped.
                var finalStockLevel = stockFinalLevels.
                                        FirstOrDefault(lvl => lvl.TrackingId == trackingId
                                                        && lvl.Length == (length ?? 0)
                                                        && lvl.Width == (width ?? 0)
                                                        && lvl.PlateOffcutId == plateOffcutId
                                                        && lvl.LocationId == locationId);
                // The replayed quantity must cover what is already booked, so 4 remaining against
                // 6 booked fails.
                if (finalStockLevel != null && stockQuantity < finalStockLevel.BookedQuantity)
                {
                    return (false, GetTranslatedKey(tradService, translatedKeys, "InvalidInventoryBookedQuantity", (int)mainLanguage));
                }
            }
            // Success carries a null message.
            return (true, null);
        }

        IStockMovementDto IInventoryService.CreateMovementOutStockInventory(
            InventoryDto inventory,
            IStockLevelDto stockLevel,
            TrackingDto trackingCreated,
            Dictionary<int, ITrackingDto> trackingDictionary,
            int? trkId,
            Dictionary<string, double?> pmpPriceByKey)
        {
            // Builds the outgoing half of an inventory at the inventory's date. It removes the
            // whole current stock-level quantity, or 0 when there is no level.
            var mvt = new StockMovementDto();

            mvt.CompanyId = inventory.CompanyId;
            mvt.MvtDateTime = inventory.InventoryDateTime;
            mvt.MvtOrigin = StockMovementOrigin.StockInventory;
            mvt.MvtType = StockMovementType.Outgoing;

            // Lengths and widths not above zero are stored as 0, the same default the validation
            // uses to match positions.
            mvt.Length = (inventory.Length > 0) ? inventory.Length : 0;
            mvt.Width = (inventory.Width > 0) ? inventory.Width : 0;
            mvt.Quantity = (stockLevel != null)
                            ? stockLevel.StockQuantity
                            : 0;
            mvt.OriginId = null;
            // The as cast gives null when the stock level's location is not a LocationDto.
            mvt.Location = inventory.Location ?? (stockLevel?.Location as LocationDto);
            // Tracking is taken from the newly created tracking, then the inventory's, then a stub
            // holding only trkId when it is positive.
            mvt.Tracking = trackingCreated ?? inventory.Tracking ?? ((trkId ?? 0) > 0
                            ? new TrackingDto { Id = trkId.Value }
                            : null);

            // The stock level's offcut is used only when its id is positive, and the cast gives
            // null for other types.
            mvt.PlateOffcut = inventory.PlateOffcut ?? ((stockLevel?.PlateOffcut?.Id ?? 0) > 0
                            ? (stockLevel.PlateOffcut as PlateOffcutDto)
                            : null);
            mvt.StockArticle = inventory.StockArticle as StockArticleDto;
            mvt.StockArticleId = inventory.StockArticleId;
            mvt.IsFixedPrice = false;
            if (isValuationEnabled && stockValuationType == StockValuationType.PMPFromWAV)
            {
                // TryGetValue leaves the price null when the key built by BuildMvtKey is missing.
                pmpPriceByKey.TryGetValue(BuildMvtKey(inventory.StockArticleId, inventory.CompanyId, inventory.InventoryDateTime), out var costPmp);
                mvt.Price = costPmp;
            }
            else if (isValuationEnabled && stockValuationType == StockValuationType.AjustPriceAlways)
            {
                // If trackingCreated is null or has no BatchPrice, trkId must have a value and be
                // a key of trackingDictionary, otherwise this throws.
                mvt.Price = trackingCreated?.BatchPrice
                            ?? trackingDictionary[trkId.Value].BatchPrice;
            }
            else
            {
                mvt.Price = null;
            }
            return mvt;
        }

        IStockMovementDto IInventoryService.CreateMovementInStockInventory(
            InventoryDto inventory,
            TrackingDto trackingCreated,
            IStockMovementDto outputMovement,
            Dictionary<string, double?> pmpPriceByKey)
        {
            // Builds the incoming half, which adds the counted inventory quantity. outputMovement
            // is the outgoing half and supplies location, tracking and offcut when the inventory
            // has none.
            var mvt = new StockMovementDto();

            mvt.CompanyId = inventory.CompanyId;
            mvt.MvtDateTime = inventory.InventoryDateTime;
            mvt.MvtOrigin = StockMovementOrigin.StockInventory;
            mvt.MvtType = StockMovementType.Incoming;

            mvt.Length = (inventory.Length > 0) ? inventory.Length : 0;
            mvt.Width = (inventory.Width > 0) ? inventory.Width : 0;
            mvt.Quantity = inventory.Quantity;
            mvt.OriginId = null;
            mvt.Location = inventory.Location ?? outputMovement.Location;
            mvt.Tracking = trackingCreated ?? inventory.Tracking ?? outputMovement.Tracking;
            mvt.PlateOffcut = inventory.PlateOffcut ?? outputMovement.PlateOffcut;
            mvt.StockArticle = inventory.StockArticle as StockArticleDto;
            mvt.StockArticleId = inventory.StockArticleId;
            mvt.IsFixedPrice = false;

            if (isValuationEnabled && stockValuationType == StockValuationType.PMPFromWAV)
            {
                // A PMP line takes the looked-up average, which is null when the key is missing.
                // Any other line keeps its own entered price and marks it fixed.
                if (inventory.IsPMP)
                {
                    pmpPriceByKey.TryGetValue(BuildMvtKey(inventory.StockArticleId, inventory.CompanyId, inventory.InventoryDateTime), out var costPmp);
                    mvt.Price = costPmp;
                }
                else
                {
                    mvt.Price = inventory.Price;
                    mvt.IsFixedPrice = true;
                }
            }
            else if (isValuationEnabled && stockValuationType == StockValuationType.AjustPriceAlways)
            {
                // Copying the outgoing price gives both halves the same value.
                mvt.Price = outputMovement.Price;
            }
            else
            {
                mvt.Price = null;
            }
            return mvt;
        }
    }
}

/*
 * Service methods for nesting stock records. Most of them pass straight through to
 * nestingRepository, and each DTO variant maps its POCO result through NestDorrevikMapper.
 * SplitNestingStockPOCO splits one stock record into two and saves both through UpdateNeststk. It
 * then moves the original's linked nesting bars onto the new record, cutting a bar in two and
 * copying its nesting items when it holds more than is left to move. When a bar was cut, the
 * fabjobs of those nestings get a production full check. ConvertUnmanagedPurchaseToPurchase
 * retypes records and saves them inside a transaction scope built from the caller's token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System.Transactions;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Fabjob;
using DataSet = System.Data.DataSet;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        public List<INeststk> SaveNestingStockListPOCO(List<INeststk> neststkList)
        {
            // A null or empty list never reaches the repository; both cases return null rather
            // than an empty list.
            if (neststkList is not null &&
                neststkList.Any())
            {
                return nestingRepository.SaveNestingStockList(neststkList);
            }

            return null;
        }

        /// <returns>Returns the new Split NeststkBook Object</returns>
        public INeststk SplitNestingStockPOCO(INeststk neststkMain, int quantityToSplitInto, Action<INeststk> changeNewNeststk = null)
        {
            INeststk neststkUpdated = default;
            // The bars total is read before any change so it can be put back after the main record
            // is updated.
            var barsQuantity = neststkMain.BarsQuantity;
            // The clone starts with every value of the main record, and its Id is zeroed below so
            // UpdateNeststk handles it as a new record.
            var newSplitNeststk = ((ICloneable)neststkMain).Clone() as INeststk;
            neststkMain.Quantity -= quantityToSplitInto;

            newSplitNeststk.Id = 0;
            newSplitNeststk.Quantity = quantityToSplitInto;

            neststkUpdated = UpdateNeststk(neststkMain);
            // Resets the main record's BarsQuantity to the figure read before UpdateNeststk, so
            // the transfers in the loop are subtracted from that figure whatever the update left
            // in it.
            neststkMain.BarsQuantity = barsQuantity;

            // The optional callback can alter the new record before it is first saved.
            if (changeNewNeststk is not null)
            {
                changeNewNeststk(newSplitNeststk);
            }

            var neststkSaved = UpdateNeststk(newSplitNeststk);
            // The new record's BarsQuantity starts at zero and grows only by the bar quantities
            // moved onto it in the loop.
            neststkSaved.BarsQuantity = 0;

            // Process Bars Part
            var barsLinked = nestingService.Value.GetNestingBarsByNesIds(new List<int> { neststkUpdated.NestingId }, false);

            var quantityToTransfert = quantityToSplitInto;

            HashSet<int> fabJobIdsToUpdatePFC = new();

            // Max throws on an empty sequence, so the nesting must have at least one bar; numbers
            // for new bars continue after the highest one.
            int barNumber = barsLinked.Max(x => x.BarNumber);

            // Only the main record's bars with a quantity are moved, smallest first. With a split
            // of 5 and bars of 2, 3 and 4, the 2 and the 3 move whole, the count reaches 0 and the
            // 4 stays. If the bars sum to less than the split, the loop ends with the rest still
            // untransferred.
            foreach (var bar in barsLinked.Where(x => x.Quantity is not null && x.NestDorrevikId == neststkMain.Id).OrderBy(x => x.Quantity))
            {
                // A bar larger than what is left is cut. With 1 left and a bar of 6, the bar keeps
                // 5 and a new bar of 1 goes to the new record.
                if (bar.Quantity.Value > quantityToTransfert)
                {
                    // The set holds nesting ids, not fabjob ids, and it is filled only when a bar
                    // is cut.
                    fabJobIdsToUpdatePFC.Add(bar.NestingId);

                    INestBarDto newBar = ((ICloneable)bar).Clone() as INestBarDto;
                    bar.Quantity -= quantityToTransfert;
                    newBar!.Quantity = quantityToTransfert;
                    newBar!.NestDorrevikId = neststkSaved.Id;
                    neststkSaved.BarsQuantity += newBar.Quantity;
                    neststkMain.BarsQuantity -= newBar.Quantity;
                    newBar.BarNumber = ++barNumber;

                    var barCreated = nestingService.Value.CreateNestingBar(newBar);
                    // The cut bar's items are copied onto the new bar, so both halves keep the
                    // same nesting items.
                    // The items are read afresh for this copy, so each is pointed at the new bar in place.
                    var nestingItemsForBarClone = nestingService.Value.GetNestingItemsByBarIds(new List<int> { bar.Id }).Select(x => { x.BarId = barCreated.Id; return x; }).ToList();
                    nestingService.Value.CreateNestingItems(nestingItemsForBarClone, new() { bar.NestingId });
                    // The cut covers everything still to move, so the loop stops after this bar.
                    quantityToTransfert = 0;
                }
                else
                {
                    // A bar that fits is moved whole by pointing it at the new record, and only
                    // its quantity is taken from what is left.
                    bar.NestDorrevikId = neststkSaved.Id;
                    neststkSaved.BarsQuantity += bar.Quantity;
                    neststkMain.BarsQuantity -= bar.Quantity;
                    quantityToTransfert = quantityToTransfert - bar.Quantity.Value;
                }

                // Both kinds of change, a cut or a whole move, are saved through
                // UpdateNestingBars.
                nestingService.Value.UpdateNestingBars(new() { bar });

                if (quantityToTransfert == 0)
                {
                    break;
                }
            }

            if (!fabJobIdsToUpdatePFC.Any())
            {
                // no NestingBar to split, no fabjob PFC to update
            }
            else
            {
                var dicOfFabJobsToUpdatePfc = fabjobService.Value.GetFabJobDictionaryByNestingIds(fabJobIdsToUpdatePFC);
                if (dicOfFabJobsToUpdatePfc is not null)
                {
                    // Only the fabjobs of nestings that map to one are flagged for the production
                    // full check (the dictionary is keyed by nesting id).
                    var fabJobIds = dicOfFabJobsToUpdatePfc.Where(x => x.Value is not null).Select(x => x.Value.Id).ToHashSet();
                    if (fabJobIds is not null)
                    {
                        if (fabJobIds.Any())
                        {
                            fabjobService.Value.UpdateFabJobProductionFullCheck(fabJobIds);
                        }
                    }
                }
            }

            // The BarsQuantity totals summed in the loop live on the in-memory objects; neither
            // record is passed to UpdateNeststk after the loop.
            return neststkSaved;
        }

        public List<INeststkDto> GetNestingStockByBookingIds(HashSet<int> bookingIds)
        {
            return NestDorrevikMapper.ToDto.NestDorrevikList(GetNestingStockByBookingIdsPOCO(bookingIds));
        }

        public List<INeststk> GetNestingStockByBookingIdsPOCO(HashSet<int> bookingIds)
        {
            return nestingRepository.GetNestingStockByBookingIds(bookingIds);
        }

        public List<INeststkDto> GetNestingStocks(int companyId, int fabjobId, int nestingId)
        {
            return NestDorrevikMapper.ToDto.NestDorrevikList(GetNestingStocksPOCO(companyId, fabjobId, nestingId));
        }

        public List<INeststk> GetNestingStocksPOCO(int companyId, int fabjobId, int nestingId)
        {
            return nestingRepository.GetNestingStocks(companyId, fabjobId, nestingId);
        }

        public List<INeststk> GetNestingStocksForOtherNestingPOCO(HashSet<int> otherNestingIds)
        {
            return nestingRepository.GetNestingStocksForOtherNesting(otherNestingIds);
        }

        public List<INeststkDto> GetNeststkByCleImpIds(StockType stockType, HashSet<int> ids, bool withBarsQuantity = false)
        {
            return NestDorrevikMapper.ToDto.NestDorrevikList(GetNeststkByCleImpIdsPOCO(stockType, ids, withBarsQuantity));
        }

        public List<INeststk> GetNeststkByCleImpIdsPOCO(StockType stockType, HashSet<int> ids, bool withBarsQuantity = false)
        {
            return nestingRepository.GetNeststkByCleImpIds(stockType, ids, withBarsQuantity);
        }

        public void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds)
        {
            nestingRepository.SetNestingsStockChangeTypeFromNeststk(nesIds);
        }

        public void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType)
        {
            nestingRepository.SetNestingsStockChangeType(nesIds, stockChangeType);
        }

        public void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, NestingBarNeedRecalc barNeedRecalc)
        {
            nestingRepository.SetBarNeedRecalcForNeststk(nstIds, barNeedRecalc);
        }

        public void UpdatePurchaseRequestDetailToOrderDetail(List<OrderDetailDto> orderDetailDtoList)
        {
            // The null-conditional makes the set null when the list is null, and only lines that
            // carry a purchase request detail id are kept.
            var prudIdsToUpdate = orderDetailDtoList?
                .Where(x => x.PurchaseRequestDetailId is not null)
                .Select(x => x.PurchaseRequestDetailId.Value).ToHashSet();

            if (prudIdsToUpdate is not null)
            {
                if (prudIdsToUpdate.Any())
                {
                    nestingRepository.UpdatePurchaseRequestDetailToOrderDetail(prudIdsToUpdate);
                }
            }
        }

        public void ManageNestingStock(INestingStockManager nestingStockManager)
        {
            nestingRepository.ManageNestingStock(nestingStockManager);
        }

        public IEnumerable<INeststkDto> ConvertUnmanagedPurchaseToPurchase(HashSet<int> neststkIds, byte[] transactionToken)
        {
            IEnumerable<INeststk> savedNeststks = null;
            if (neststkIds is not null && neststkIds.Any())
            {
                // Only records of StockType.Approvisionnement_Non_Gere are fetched, so ids of
                // other stock types are dropped.
                var neststks = nestingRepository.GetNestingStocksByIds(neststkIds, new() { StockType.Approvisionnement_Non_Gere });
                if (neststks is not null && neststks.Any())
                {
                    foreach (var neststk in neststks)
                    {
                        neststk.StockType = StockType.Approvisionnement;
                    }

                    using TransactionScope scope = GetTransactionScope(transactionToken);
                    savedNeststks = nestingRepository.SaveNestingStockList(neststks.ToList());
                    scope.Complete();
                }
            }

            // When there are no ids or no records match, savedNeststks stays null and null is what
            // goes to the mapper.
            return NestDorrevikMapper.ToDto.NestDorrevikList(savedNeststks?.ToList());
        }
    }
}

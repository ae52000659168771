/*
 * Exposes nestings, their stock lines, plate offcuts, bars and items to the logic layer over one
 * INestingProvider, which every method calls. Most methods forward their arguments and return the
 * provider's result as is. Two add logic: the purchase request update is skipped for a null or
 * empty id set, and SaveNestingStockList splits a mixed list into updates and creations by Id and
 * merges the two results. GetPlateOffcutsByIds also copies the provider's sequence into a new
 * list.
 */
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Providers.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Repositories.Nesting
{
    internal class NestingRepository : RepositoryBase, INestingRepository
    {
        /// <summary>
        /// Set once in the constructor and never replaced; a null provider only fails at the first
        /// call.
        /// </summary>
        private INestingProvider nestingProvider;

        public NestingRepository(INestingProvider nestingProvider)
        {
            this.nestingProvider = nestingProvider;
        }

        public List<INesting> GetNestings(int companyId, int fabjobId, ProjectStatusFilter projectStatusFilter)
        {
            return this.nestingProvider.GetNestings(companyId, fabjobId, projectStatusFilter);
        }

        public List<INesting> GetNestingByIds(HashSet<int> nesIds)
        {
            return this.nestingProvider.GetNestingByIds(nesIds);
        }

        public List<INeststk> GetNestingStocks(int companyId, int fabjobId, int nestingId)
        {
            return this.nestingProvider.GetNestingStocks(companyId, fabjobId, nestingId);
        }

        public List<INeststk> GetNestingStocksForOtherNesting(HashSet<int> otherNestingIds)
        {
            return this.nestingProvider.GetNestingStocksForOtherNesting(otherNestingIds);
        }

        public void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds)
        {
            this.nestingProvider.SetNestingsStockChangeTypeFromNeststk(nesIds);
        }

        public void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType)
        {
            this.nestingProvider.SetNestingsStockChangeType(nesIds, stockChangeType);
        }

        public void UpdatePurchaseRequestDetailToOrderDetail(HashSet<int> pudIds)
        {
            // A null or empty set returns without calling the provider, so callers may pass an
            // empty set freely.
            if (pudIds != null && pudIds.Any())
            {
                this.nestingProvider.UpdatePurchaseRequestDetailToOrderDetail(pudIds);
            }
        }

        /// <summary>
        /// Items with an Id above zero go to the update call and items with Id zero to the create
        /// call; an item with a negative Id is sent to neither and is not in the result. Updated
        /// items come first, then created ones. Example: Ids 5, 0, 7, 0, -1 send [5, 7] to
        /// UpdateNestingStocks and the two zero items to CreateNestingStocks, and -1 is dropped.
        /// </summary>
        public List<INeststk> SaveNestingStockList(List<INeststk> neststkList)
        {
            // A new list is built even when nothing is saved, so callers get an empty list rather
            // than null.
            List<INeststk> returnValue = new List<INeststk>();

            // The Any check skips the provider call when there is nothing to update; a null input
            // list throws here from LINQ.
            if (neststkList.Any(dorrevik => dorrevik.Id > 0))
            {
                List<INeststk> updatedNstk = this.nestingProvider.UpdateNestingStocks(neststkList.Where(nstk => nstk.Id > 0).ToList());

                // A null or empty provider result adds nothing instead of failing.
                if (updatedNstk != null && updatedNstk.Any())
                {
                    foreach (var item in updatedNstk)
                    {
                        returnValue.Add(item);
                    }
                }
            }

            // Runs after the updates, so an exception from the update call stops the creations
            // from being sent.
            if (neststkList.Any(dorrevik => dorrevik.Id == 0))
            {
                List<INeststk> addedNstk = this.nestingProvider.CreateNestingStocks(neststkList.Where(nstk => nstk.Id == 0).ToList());

                // Created items, as returned by the provider, are appended after the updated ones.
                if (addedNstk != null && addedNstk.Any())
                {
                    foreach (var item in addedNstk)
                    {
                        returnValue.Add(item);
                    }
                }
            }

            return returnValue;
        }

        public void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList)
        {
            this.nestingProvider.DeleteNestingStockByIds(nestDorrevikIdList);
        }

        public void DeleteUnusedNeststk(int nestingId)
        {
            this.nestingProvider.DeleteUnusedNeststk(nestingId);
        }

        public List<INeststk> GetNestingStocksByPlateOffcut(int plateOffcutId)
        {
            return this.nestingProvider.GetNestingStocksByPlateOffcut(plateOffcutId);
        }

        public List<INeststk> GetNestingStockByBookingIds(HashSet<int> bookingIds)
        {
            return this.nestingProvider.GetNestingStockByBookingIds(bookingIds);
        }

        public List<INeststk> GetNeststkByCleImpIds(ValvoNia.Base.Enums.StockType stockType, HashSet<int> ids, bool withBarsQuantity)
        {
            return this.nestingProvider.GetNeststkByCleImpIds(stockType, ids, withBarsQuantity);
        }

        public void ManageNestingStock(INestingStockManager nestingStockManager)
        {
            this.nestingProvider.ManageNestingStock(nestingStockManager);
        }

        /// <summary>
        /// stockTypes defaults to null and is forwarded as is; what null means is decided by the
        /// provider.
        /// </summary>
        public IEnumerable<INeststk> GetNestingStocksByIds(HashSet<int> neststkIds, HashSet<ValvoNia.Base.Enums.StockType> stockTypes = null)
        {
            return this.nestingProvider.GetNestingStocksByIds(neststkIds, stockTypes);
        }

        public PlateOffcutList GetPlateOffcutsForBarId(int barId)
        {
            return this.nestingProvider.GetPlateOffcutsForBarId(barId);
        }

        public void DecrementPlateOffcutQuantities(int plateOffcutId)
        {
            this.nestingProvider.DecrementPlateOffcutQuantities(plateOffcutId);
        }

        public PlateOffcutList GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId)
        {
            return this.nestingProvider.GetAvailablePlateOffcuts(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId);
        }

        public List<PlateOffcut> GetPlateOffcutsByIds(HashSet<int> plateOffcutIdList)
        {
            // ToList gives the caller its own List built from the provider's sequence; the items
            // themselves are not copied, and a null sequence throws here.
            return this.nestingProvider.GetPlateOffcutsByIds(plateOffcutIdList).ToList();
        }

        public PlateOffcutList GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width)
        {
            return this.nestingProvider.GetPlateOffcuts(companyId, profileId, materialId, treatmentId, length, width);
        }

        public IPlateOffcut GetPlateOffcutByName(int cpyId, string name)
        {
            return this.nestingProvider.GetPlateOffcutByName(cpyId, name);
        }

        /// <summary>
        /// Both the id and the result are nullable and passed through unchanged.
        /// </summary>
        public double? GetPlateOffcutWeight(int? idPlateOffcut)
        {
            return this.nestingProvider.GetPlateOffcutWeight(idPlateOffcut);
        }

        public List<IPlateOffcut> GetPlateOffcutByNames(int cpyId, HashSet<string> names)
        {
            return this.nestingProvider.GetPlateOffcutByNames(cpyId, names);
        }

        public void UpdatePlateOffcuts(List<IPlateOffcut> plateOffcuts)
        {
            this.nestingProvider.UpdatePlateOffcuts(plateOffcuts);
        }

        public void CreateNestingBar(INestBar nestingBar)
        {
            this.nestingProvider.CreateNestingBar(nestingBar);
        }

        public List<INestBar> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject)
        {
            return this.nestingProvider.GetNestingBarsByNesIds(nestingIds, withProject);
        }

        public void UpdateNestingBars(List<INestBar> nestbars)
        {
            this.nestingProvider.UpdateNestingBars(nestbars);
        }

        public void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, NestingBarNeedRecalc barNeedRecalc)
        {
            this.nestingProvider.SetBarNeedRecalcForNeststk(nstIds, barNeedRecalc);
        }

        public void CreateNestingItems(List<INestItem> nestingItems, List<int> nestingIds)
        {
            this.nestingProvider.CreateNestingItems(nestingItems, nestingIds);
        }
        public List<INestItem> GetNestingItemsByBarIds(IEnumerable<int> barIds)
        {
            return this.nestingProvider.GetNestingItemsByBarIds(barIds);
        }

        /// <summary>
        /// The result maps each int key to a pair of contract and project ids, exactly as the
        /// provider builds it.
        /// </summary>
        public Dictionary<int, (int cntId, int pjtId)> GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList)
        {
            return this.nestingProvider.GetProjectContractForCutPartByNedIds(mefIdList);
        }
    }
}

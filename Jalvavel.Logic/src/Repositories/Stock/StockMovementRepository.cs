/*
 * Stock movement repository that passes most reads and writes straight to injected providers and
 * adds two quantity checks for movements being posted. Both checks group the incoming movements by
 * company and load that company's existing movements and stock levels from the earliest incoming
 * date. Each incoming movement shifts the quantity of the next generator-made output movement that
 * follows it, and incoming outputs trigger a date-ordered replay that rejects any run that would
 * take stock below zero. PostMovementsQuantitiesControl saves the shifted movements itself.
 * CheckPostMovementsQuantities first merges identical incoming movements and returns the shifted
 * ones to the caller instead.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Stock.Args;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// Holds no state besides the three providers set once in the constructor and a disposal flag,
    /// so each call depends only on its arguments and on what the providers return.
    /// </summary>
    internal class StockMovementRepository : RepositoryBase, IStockMovementRepository, IDisposable
    {

        #region fields
        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing more; nothing else in the
        /// class reads it.
        /// </summary>
        private bool disposedValue;
        #endregion

        #region providers

        /// <summary>
        /// Source of the movement reads and writes used by nearly every method, including both
        /// quantity checks.
        /// </summary>
        private IStockMovementProvider stockMovementProvider;

        /// <summary>
        /// Used only by the two quantity checks, to load stock levels as of the earliest incoming
        /// movement date.
        /// </summary>
        private IStockManagementProvider stockManagementProvider;

        /// <summary>
        /// Used only by ManageDeleteStockMovement.
        /// </summary>
        private IManagerProvider managerProvider;

        #endregion
        #region constructor
        /// <summary>
        /// Stores the providers without null checks, so a null provider fails only when a method
        /// that uses it is called.
        /// </summary>
        public StockMovementRepository(IStockMovementProvider stockMovementProvider, IStockManagementProvider stockManagementProvider, IManagerProvider managerProvider)
        {
            this.stockMovementProvider = stockMovementProvider;
            this.stockManagementProvider = stockManagementProvider;
            this.managerProvider = managerProvider;
        }
        #endregion

        #region IStockMovementRepository
        /// <summary>
        /// Passes the filter and the staIds set straight to the provider, which decides how
        /// filtering works and what an empty set means.
        /// </summary>
        public IStockMovementList GetStockMovements(IStockMovementFilter stockMovementFilter, HashSet<int> staIds)
        {
            return stockMovementProvider.GetStockMovements(stockMovementFilter, staIds);
        }

        public IStockMovementList GetStockMovements(HashSet<int> bradavanId)
        {
            return stockMovementProvider.GetStockMovements(bradavanId);
        }

        /// <summary>
        /// Explicit interface implementation, so it can be called only through an
        /// IStockMovementRepository reference, not through the class type.
        /// </summary>
        List<IStockMovementProject> IStockMovementRepository.GetStockMovementsFromProject(int prjId)
        {
            return stockMovementProvider.GetStockMovementsFromProject(prjId);
        }

        public void CreateStockMovements(List<IStockMovement> stockMovements)
        {
            stockMovementProvider.CreateStockMovements(stockMovements);
        }

        /// <summary>
        /// Does nothing for a null or empty list. A LogicException thrown for one company leaves
        /// that company's adjusted movements unsaved, while companies handled earlier in the loop
        /// have already been updated.
        /// </summary>
        public void PostMovementsQuantitiesControl(StockMovementList stockMovements)
        {
            if (stockMovements != null && stockMovements.Count > 0)
            {
                foreach (var mvtGrp in stockMovements.GroupBy(mvt => mvt.CompanyId))
                {
                    int companyId = mvtGrp.Key;
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "Contrôle mouvements pour la company=" + companyId.ToString());
                    StockMovementList stockMovementsToSave = new StockMovementList();
                    // The company's earliest movement date bounds both the existing movements and
                    // the stock level snapshot, so the replay below starts from stock as it stood
                    // at that date.
                    DateTime minDate = mvtGrp.Min(mvt => mvt.MvtDateTime);
                    var stockArticleIds = mvtGrp.Select(mvt => mvt.StockArticleId).ToHashSet();

                    IStockMovementFilter filter = new StockMovementFilter() { CompanyId = companyId, StartDate = minDate, WithInputMovements = true, WithOutputMovements = true, WithInventoryMovements = true };
                    StockMovementList existingStockMovements = stockMovementProvider.GetStockMovements(filter, stockArticleIds);
                    // The article IDs for the level query come from the whole input list, not only
                    // from this company's group.
                    HashSet<int> stockArticlesIds = stockMovements.Select(dorrevik => dorrevik.StockArticleId).ToHashSet();
                    StockLevelList stockLevels = stockManagementProvider.GetStockQuantities(companyId, minDate, stockArticlesIds);
                    foreach (StockMovement stockMovement in mvtGrp)
                    {

                        // Finds the earliest later output movement made by the movement generator
                        // with the same tracking ID, length, width, offcut and location; that
                        // movement's quantity absorbs the new one. The result is null when the
                        // existing list is null or nothing matches.
                        StockMovement updatedStockMovement = existingStockMovements?.Where(mvt =>
                        mvt.TrackingId == stockMovement.TrackingId
                        && mvt.Length == stockMovement.Length
                        && mvt.Width == stockMovement.Width
                        && mvt.PlateOffcutId == stockMovement.PlateOffcutId
                        && mvt.LocationId == stockMovement.LocationId
                        && mvt.MvtOrigin == ZalneBex.Enums.Stock.StockMovementOrigin.MOVEMENT_GENERATOR
                        && mvt.MvtType == StockMovementType.OUT
                        && mvt.MvtDateTime > stockMovement.MvtDateTime).OrderBy(mvt => mvt.MvtDateTime).FirstOrDefault();

                        if (updatedStockMovement != null)
                        {
                            // Example: a generator output of 10 that follows a new input of 4
                            // becomes 14. After a new output of 4 it becomes 6, while a new output
                            // of 12 would give -2 and throw StockMovementError.
                            if (stockMovement.MvtType == StockMovementType.IN)
                                updatedStockMovement.Quantity += stockMovement.Quantity;
                            else if (stockMovement.MvtType == StockMovementType.OUT)
                            {
                                updatedStockMovement.Quantity -= stockMovement.Quantity;
                                if (updatedStockMovement.Quantity < 0)
                                    throw new LogicException(ZalneBex.Enums.ErrorCode.StockMovementError);
                            }

                            // Only adjusted movements are collected, and they are written in one
                            // UpdateStockMovements call after the whole company group has been
                            // checked.
                            stockMovementsToSave.Add(updatedStockMovement);
                        }

                        // Only output movements trigger the replay, since only they can take stock
                        // below zero.
                        if (stockMovement.MvtType == StockMovementType.OUT)
                        {
                            // Takes all existing movements with the same tracking ID, dimensions,
                            // offcut and location, whatever their origin or type, and orders them
                            // by date for the replay.
                            var stockMUvtStarts = existingStockMovements?
                                .Where(mvt =>
                                mvt.TrackingId == stockMovement.TrackingId
                                && mvt.Length == stockMovement.Length
                                && mvt.Width == stockMovement.Width
                                && mvt.PlateOffcutId == stockMovement.PlateOffcutId
                                && mvt.LocationId == stockMovement.LocationId)
                                .OrderBy(mvt => mvt.MvtDateTime);

                            if (stockMUvtStarts != null && stockMUvtStarts.Any())
                            {
                                // Every movements starting from the created movement
                                double qty = stockLevels?.FirstOrDefault(lvl =>
                                    lvl.TrackingId == stockMovement.TrackingId
                                    && lvl.Length == stockMovement.Length
                                    && lvl.Width == stockMovement.Width
                                    && lvl.PlateOffcutId == stockMovement.PlateOffcutId
                                    && lvl.LocationId == stockMovement.LocationId)?.StockQuantity ?? 0;

                                // Replays the movements in date order, starting from the matching
                                // stock level at the earliest date, or 0 if no level matches.
                                // Inputs add, outputs subtract, and any other type leaves the
                                // running total unchanged. Example: level 5, then OUT 3, IN 2 and
                                // OUT 5 give 2, 4 and -1, so the last step throws.
                                foreach (StockMovement itm in stockMUvtStarts)
                                {
                                    if (itm.MvtType == StockMovementType.IN)
                                        qty += itm.Quantity;
                                    else if (itm.MvtType == StockMovementType.OUT)
                                    {
                                        qty -= itm.Quantity;
                                        if (qty < 0)
                                            throw new LogicException(ZalneBex.Enums.ErrorCode.StockMovementError);
                                    }
                                }
                            }
                        }
                    }
                    // Skips the provider call when no generator movement needed adjusting.
                    if (stockMovementsToSave.Any())
                        stockMovementProvider.UpdateStockMovements(stockMovementsToSave);
                }
            }
        }

        /// <summary>
        /// Runs the same checks as PostMovementsQuantitiesControl but saves nothing. It returns the
        /// adjusted generator movements for the caller to persist, or null when the input is null
        /// or empty. A LogicException aborts the whole call, so no partial list is returned.
        /// </summary>
        public IEnumerable<IStockMovement> CheckPostMovementsQuantities(IEnumerable<IStockMovement> stockMovements)
        {

            List<IStockMovement> bradavanStockMovement = null;
            if (stockMovements != null && stockMovements.Any())
            {
                foreach (var mvtGrp in stockMovements.GroupBy(mvt => mvt.CompanyId))
                {
                    int companyId = mvtGrp.Key;
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "Contrôle mouvements pour la company=" + companyId.ToString());
                    // Created for the first company, so the returned list holds the adjustments of
                    // every company group processed. It is null when the input is null or
                    // empty.
                    if (bradavanStockMovement == null)
                        bradavanStockMovement = new List<IStockMovement>();
                    DateTime minDate = mvtGrp.Min(mvt => mvt.MvtDateTime);

                    var stockArticleIds = mvtGrp.Select(mvt => mvt.StockArticleId).ToHashSet();

                    IStockMovementFilter filter = new StockMovementFilter() { CompanyId = companyId, StartDate = minDate, WithInputMovements = true, WithOutputMovements = true, WithInventoryMovements = true };
                    StockMovementList existingStockMovements = stockMovementProvider.GetStockMovements(filter, stockArticleIds);

                    // As in PostMovementsQuantitiesControl, the article IDs for the level query
                    // come from the whole input, not just this company's group.
                    HashSet<int> stockArticlesIds = stockMovements.Select(dorrevik => dorrevik.StockArticleId).ToHashSet();
                    StockLevelList stockLevels = stockManagementProvider.GetStockQuantities(companyId, minDate, stockArticlesIds);

                    // Merges incoming movements that share every key field, including origin, type
                    // and exact date and time, and sums their quantities. For example, two inputs
                    // of 3 and 5 with the same key act as one input of 8, so the target output is
                    // adjusted once, by 8.
                    var stockMovementsToControl =
                        mvtGrp.GroupBy(mvt =>
                            new
                            {
                                mvt.TrackingId,
                                mvt.Length,
                                mvt.Width,
                                mvt.PlateOffcutId,
                                mvt.LocationId,
                                mvt.MvtOrigin,
                                mvt.MvtType,
                                mvt.MvtDateTime,

                            })
                        .Select(mvtGrp =>
                            new
                            {
                                mvtGrp.Key.TrackingId,
                                mvtGrp.Key.Length,
                                mvtGrp.Key.Width,
                                mvtGrp.Key.PlateOffcutId,
                                mvtGrp.Key.LocationId,
                                mvtGrp.Key.MvtOrigin,
                                mvtGrp.Key.MvtType,
                                mvtGrp.Key.MvtDateTime,
                                Quantity = mvtGrp.Sum(mvt => mvt.Quantity),
                            });

                    foreach (var stockMovementToControl in stockMovementsToControl)
                    {
                        // Uses the same target search as PostMovementsQuantitiesControl, applied
                        // to the merged quantity.
                        var updatedStockMovement = existingStockMovements?.Where(mvt =>
                        mvt.TrackingId == stockMovementToControl.TrackingId
                        && mvt.Length == stockMovementToControl.Length
                        && mvt.Width == stockMovementToControl.Width
                        && mvt.PlateOffcutId == stockMovementToControl.PlateOffcutId
                        && mvt.LocationId == stockMovementToControl.LocationId
                         && mvt.MvtOrigin == ZalneBex.Enums.Stock.StockMovementOrigin.MOVEMENT_GENERATOR
                        && mvt.MvtType == StockMovementType.OUT
                        && mvt.MvtDateTime > stockMovementToControl.MvtDateTime).OrderBy(mvt => mvt.MvtDateTime).FirstOrDefault();

                        if (updatedStockMovement != null)
                        {
                            if (stockMovementToControl.MvtType == StockMovementType.IN)
                                updatedStockMovement.Quantity += stockMovementToControl.Quantity;
                            else if (stockMovementToControl.MvtType == StockMovementType.OUT)
                            {
                                updatedStockMovement.Quantity -= stockMovementToControl.Quantity;
                                if(updatedStockMovement.Quantity < 0)
                                    throw new LogicException(ZalneBex.Enums.ErrorCode.StockMovementError);
                            }
                            // Added to the list returned at the end; the provider is not called
                            // here.
                            bradavanStockMovement.Add(updatedStockMovement);

                        }

                        if (stockMovementToControl.MvtType == StockMovementType.OUT)
                        {
                            var stockMUvtStarts = existingStockMovements?
                                .Where(mvt =>
                                mvt.TrackingId == stockMovementToControl.TrackingId
                                && mvt.Length == stockMovementToControl.Length
                                && mvt.Width == stockMovementToControl.Width
                                && mvt.PlateOffcutId == stockMovementToControl.PlateOffcutId
                                && mvt.LocationId == stockMovementToControl.LocationId)
                                .OrderBy(mvt => mvt.MvtDateTime);

                            if (stockMUvtStarts != null && stockMUvtStarts.Any())
                            {
                                // Every movements starting from the created movement
                                double qty = stockLevels?.FirstOrDefault(lvl =>
                                    lvl.TrackingId == stockMovementToControl.TrackingId
                                    && lvl.Length == stockMovementToControl.Length
                                    && lvl.Width.ToDouble() == stockMovementToControl.Width.ToDouble()
                                    && lvl.PlateOffcutId == stockMovementToControl.PlateOffcutId
                                    && lvl.LocationId == stockMovementToControl.LocationId)?.StockQuantity ?? 0;

                                // Same running-total replay as in PostMovementsQuantitiesControl;
                                // the first negative total throws.
                                foreach (StockMovement itm in stockMUvtStarts)
                                {
                                    if (itm.MvtType == StockMovementType.IN)
                                        qty += itm.Quantity;
                                    else if (itm.MvtType == StockMovementType.OUT)
                                    {
                                        qty -= itm.Quantity;
                                        if (qty < 0)
                                            throw new LogicException(ZalneBex.Enums.ErrorCode.StockMovementError);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bradavanStockMovement;
        }

        /// <summary>
        /// Hands PMP retrieval for the given movements to the provider; this class adds no logic.
        /// </summary>
        public List<IStockMovement> GetPMP(List<IStockMovement> stockMovementList)
        {
            return stockMovementProvider.GetPMP(stockMovementList);
        }

        public void CreateStockMovementProjects(List<IStockMovementProject> projects)
        {
            stockMovementProvider.CreateStockMovementProjects(projects);
        }

        public List<IStockMovementProject> GetStockMovementProjects(int idStockMovement)
        {
            return stockMovementProvider.GetStockMovementProjects(idStockMovement);
        }

        /// <summary>
        /// Delegates to the provider; no price is computed in this class.
        /// </summary>
        public void UpdateStockMovementsPriceWithPMP(List<IStockMovement> movementList)
        {
            stockMovementProvider.UpdateStockMovementsPriceWithPMP(movementList);
        }

        /// <summary>
        /// Null start or end dates are passed through unchanged, and the provider decides whether
        /// they leave the range open.
        /// </summary>
        public StockMovementList GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime)
        {
            return stockMovementProvider.GetByTrackingIds(trkIds, startDateTime, endDateTime);
        }

        public List<IStockMovement> GetStockMovementsByDeliveryDetailIds(HashSet<int> deliveryDetailIds)
        {
            return stockMovementProvider.GetStockMovementsByDeliveryDetailIds(deliveryDetailIds);
        }

        public int DeleteStockMovementsByIds(HashSet<int> stmIds)
        {
            return stockMovementProvider.DeleteStockMovementsByIds(stmIds);
        }

        public void UpdateStockMovements(StockMovementList stockMovements)
        {
            stockMovementProvider.UpdateStockMovements(stockMovements);
        }

        /// <summary>
        /// paramPreAssembly defaults to false and is passed on unchanged.
        /// </summary>
        public List<IStockMovementProject> GetProjectsFromNesting(List<int> outputStockMovementIds, bool paramPreAssembly = false)
        {
            return stockMovementProvider.GetProjectsFromNesting(outputStockMovementIds, paramPreAssembly);
        }


        /// <summary>
        /// Despite its name, it calls the provider's CreateStockOutput and returns the movements
        /// that call yields.
        /// </summary>
        public IEnumerable<IStockMovement> SaveStockOutput2(ICreateStockOutputArgs args)
        {
            return stockMovementProvider.CreateStockOutput(args);
        }

        public List<IStockMovement> GetStockMovementByIdsForDelete(HashSet<int> ids)
        {
            return stockMovementProvider.GetStockMovementByIdsForDelete(ids);
        }

        /// <summary>
        /// The only call routed to the manager provider rather than the movement provider.
        /// </summary>
        public void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager)
        {
            managerProvider.ManageDeleteStockMovement(deleteStockMovementManager);
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Releases nothing: it only sets disposedValue, so repeated calls are harmless and the
        /// providers are not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

                disposedValue = true;
            }
        }
        /// <summary>
        /// Runs the dispose pattern with true and suppresses finalization; this class declares no
        /// finalizer.
        /// </summary>
        public void Dispose()
        {

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

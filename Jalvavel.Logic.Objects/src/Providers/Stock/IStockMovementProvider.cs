/*
 * Declares the stock movement data contract. Movements are read by filter, by id set, by project,
 * by tracking ids with an optional date range and by delivery detail ids. Movements can be
 * created, updated and deleted, and movement-project links are read and created. Stock output is
 * created from an args object. GetPMP and UpdateStockMovementsPriceWithPMP both take a list of
 * movements.
 */
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Stock.Args;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IStockMovementProvider
    {
        StockMovementList GetStockMovements(IStockMovementFilter stockMovementFilter, HashSet<int> staIds);
        StockMovementList GetStockMovements(HashSet<int> bradavanId);
        List<IStockMovementProject> GetStockMovementsFromProject(int prjId);
        /// <summary>
        /// Both dates are nullable, so either bound may be passed as null.
        /// </summary>
        StockMovementList GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime);

        void CreateStockMovements(List<IStockMovement> stockMovements);
        void UpdateStockMovements(StockMovementList stockMovements);
        List<IStockMovement> GetPMP(List<IStockMovement> stockMovementList);


        void UpdateStockMovementsPriceWithPMP(List<IStockMovement> movementList);

        /// <summary>
        /// paramPreAssembly defaults to false. The movement ids come as a List&lt;int&gt;, which,
        /// unlike the HashSet parameters elsewhere, can hold duplicates.
        /// </summary>
        List<IStockMovementProject> GetProjectsFromNesting(List<int> outputStockMovementIds, bool paramPreAssembly = false);

        void CreateStockMovementProjects(List<IStockMovementProject> projects);
        List<IStockMovementProject> GetStockMovementProjects(int idStockMovement);

        List<IStockMovement> GetStockMovementsByDeliveryDetailIds(HashSet<int> deliveryDetailIds);
        int DeleteStockMovementsByIds(HashSet<int> stmIds);
        /// <summary>
        /// The return type is IEnumerable rather than List, so a caller that needs a count or
        /// indexing must materialise it first.
        /// </summary>
        IEnumerable<IStockMovement> CreateStockOutput(ICreateStockOutputArgs args);
        List<IStockMovement> GetStockMovementByIdsForDelete(HashSet<int> ids);
    }
}

/*
 * Declares disposable data access for stock movements and the projects attached to them. Movements
 * can be read by filter, by ids, by project, by delivery detail ids or by tracking ids within an
 * optional date range. They can be created, updated and deleted in batch, run through quantity
 * checks and price updates, and produced as stock outputs from an ICreateStockOutputArgs.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IStockMovementRepository: IDisposable
    {
        IStockMovementList GetStockMovements(IStockMovementFilter stockMovementFilter, HashSet<int> staIds);
        /// <summary>
        /// This overload takes only the set bradavanId, with no filter and no staIds.
        /// </summary>
        IStockMovementList GetStockMovements(HashSet<int> bradavanId);
        List<IStockMovementProject> GetStockMovementsFromProject(int prjId);
        void CreateStockMovements(List<IStockMovement> stockMovements);
        void PostMovementsQuantitiesControl(StockMovementList stockMovements);
        /// <summary>
        /// PostMovementsQuantitiesControl returns nothing and takes a StockMovementList, while this
        /// method takes and returns an IEnumerable&lt;IStockMovement&gt;.
        /// </summary>
        IEnumerable<IStockMovement> CheckPostMovementsQuantities(IEnumerable<IStockMovement> stockMovements);
        List<IStockMovement> GetPMP(List<IStockMovement> stockMovementList);
        void CreateStockMovementProjects(List<IStockMovementProject> projects);
        List<IStockMovementProject> GetStockMovementProjects(int idStockMovement);
        void UpdateStockMovementsPriceWithPMP(List<IStockMovement> movementList);

        /// <summary>
        /// Retrieve all the stock movement corresponding to the list of tracking ids
        /// passed as parameters and eventually filter with a date range
        /// </summary>
        StockMovementList GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime);
        List<IStockMovement> GetStockMovementsByDeliveryDetailIds(HashSet<int> deliveryDetailIds);
        int DeleteStockMovementsByIds(HashSet<int> stmIds);
        void UpdateStockMovements(StockMovementList stockMovements);
        /// <summary>
        /// paramPreAssembly defaults to false. The ids are a List&lt;int&gt; named
        /// outputStockMovementIds.
        /// </summary>
        List<IStockMovementProject> GetProjectsFromNesting(List<int> outputStockMovementIds, bool paramPreAssembly = false);
        IEnumerable<IStockMovement> SaveStockOutput2(Objects.Stock.Args.ICreateStockOutputArgs args);
        List<IStockMovement> GetStockMovementByIdsForDelete(HashSet<int> ids);
        void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager);
    }
}

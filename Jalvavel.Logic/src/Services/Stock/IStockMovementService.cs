/*
 * Declares the stock movement service contract. It covers movement queries, creating and preparing
 * movements, stock input and output, automatic stock output runs and fixes, PMP pricing, internal
 * movements, links between movements and projects, and deletes. The create and prepare members
 * take computePMP and updateStockMovements flags, both defaulting to true. The auto-output fix and
 * manual run accept the IFeedbackBarStockDto lists returned by the stock management service.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Feedback;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IStockMovementService
    {
        List<IStockMovementDto> GetStockMovements(IStockMovementFilterDto stockMovementFilter);

        /// <summary>
        /// The parameter name bradavanId is used as it stands; it is a set of ints.
        /// </summary>
        List<IStockMovementDto> GetStockMovements(HashSet<int> bradavanId);

        IStockMovementDto CreateStockMovement(IStockMovementDto stockMovementDto, bool computePMP = true, bool updateStockMovements = true);

        /// <summary>
        /// transactionToken is an optional byte array defaulting to null, and the call can return
        /// several movements for one input.
        /// </summary>
        List<IStockMovementDto> SaveStockInput(IStockMovementDto stockInput, byte[] transactionToken = null);

        List<IStockMovementDto> SaveStockOutput(IStockMovementDto stockOutput);

        /// <summary>
        /// Runs for a whole company id and returns a single response object, while the fix and
        /// manual runs below return a list of results.
        /// </summary>
        IAutoStockOutputResponseDto RunAutoStockOutput(int cpyId);

        List<IAutoStockOutputResultDto> FixAutoStockOutput(List<IFeedbackBarStockDto> feedbackBarStockList);

        List<IAutoStockOutputResultDto> RunManualAutoStockOutput(List<IFeedbackBarStockDto> feedbackBarStockList);

        List<IStockMovementDto> GetPMP(List<IStockMovementDto> stockMovementDtoList);

        List<IStockMovement> GetPMPPOCO(List<IStockMovement> stockMovementList);

        List<IStockMovementProjectDto> GetStockMovementProjects(int idStockMovement);

        List<IStockMovementDto> CreateStockMovements(List<IStockMovementDto> stockMovementsDto, bool computePMP = true, bool updateStockMovements = true);

        void CreateStockMovementsPOCO(List<IStockMovement> stockMovements, bool computePMP = true, bool updateStockMovements = true);

        /// <summary>
        /// Also defaults ignoreTrackingCheck to false, so tracking checks are skipped only on
        /// request.
        /// </summary>
        void PrepareStockMovements(List<IStockMovement> stockMovements,
            bool computePMP = true,
            bool updateStockMovements = true,
            bool ignoreTrackingCheck = false);

        bool SaveInternalMovements(List<IStockInternalMovementDto> internalMovements);

        void UpdateStockMovementsPriceWithPMP(List<IStockMovementDto> movementDtoList);

        void UpdateStockMovementsPriceWithPMPPOCO(List<IStockMovement> movementList);

        List<IStockMovementDto> GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime);

        List<IStockMovement> GetStockMovementsByDeliveryDetailIdsPOCO(HashSet<int> deliveryDetailIds);

        int DeleteStockMovementsByIds(int cpyId, HashSet<int> stockMovementIds);

        /// <summary>
        /// origin defaults to DeleteStockMovementsByIdsOrigin.Default, so callers that omit it
        /// share one path.
        /// </summary>
        int DeleteStockMovementsByIdsPOCO(int cpyId, HashSet<int> stockMovementIds, DeleteStockMovementsByIdsOrigin origin = DeleteStockMovementsByIdsOrigin.Default);

        void UpdateStockMovementsPOCO(int cpyId, StockMovementList stockMovements);

        List<IStockMovementProject> PrepareStockMovementProjectsPOCO(List<IStockMovementProjectsCreation> stockMovements);

        List<IStockMovementProjectDto> CreateStockMovementProjectsPOCO(List<IStockMovementProjectsCreation> stockMovements);

        /// <summary>
        /// paramPreAssembly defaults to false here and in GetProjectsFromNestingPOCO.
        /// </summary>
        List<IStockMovementProjectDto> CreateStockMovementProjectFromNesting(StockMovementList stockMovementList, bool paramPreAssembly = false);

        List<IStockMovementProject> GetProjectsFromNestingPOCO(List<int> outputStockMovementIds, bool paramPreAssembly = false);

        List<IStockMovementProjectDto> GetStockMovementsFromProject(int prjId);

        ITrackingBarcodeInfoDto GetTrackingBarcodeInfos(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs);

        List<IStockMovement> GetStockMovementByIdsForDeletePOCO(HashSet<int> ids);

        /// <summary>
        /// Takes a single manager object for deleting movements instead of separate id lists.
        /// </summary>
        void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ZalneBex.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Feedback;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService
    {
        /// <summary>
        /// The state that DeleteStockMovementsByIdsPOCO gathers (.UpdateStockMovementsPriceWithPMP) and FilterStockMovementForStockLevel fills (.ValidModelStockMovement):
        /// the movements to delete, their reversed clones for the quantity control, and the inputs whose bookings are
        /// checked afterwards.
        /// </summary>
        private struct DeleteStockMovementsContext
        {
            public Dictionary<int, IStockMovement> stockMovementToDeleteList;
            public Dictionary<int, StockMovement> stockMovementToControlList;
            public List<IStockMovement> stockMovementToControlBookingList;
        }

        /// <summary>
        /// The movements of one check run and whether the weighted average price is recomputed (.Destock's checks).
        /// </summary>
        private struct MovementCheckScope
        {
            public List<IStockMovement> stockMovements;
            public bool computePMP;
        }

        /// <summary>
        /// What .Destock's checks look up: the locations, the movements to weigh, the valuation settings and the trackings
        /// that price a batch.
        /// </summary>
        private struct MovementCheckData
        {
            public Dictionary<int, ILocationDto> locationDictionary;
            public List<IStockMovement> stmForWeight;
            public bool isValuationEnabled;
            public StockValuationType stockValuationType;
            public HashSet<int> trkIds;
            public bool hasInput;
        }

        /// <summary>
        /// The movements that ValidModelStockMovement (.ValidModelStockMovement) checks against their storages.
        /// </summary>
        private struct StockMovementSaveGlobal
        {
            public List<IStockMovement> stockMovements;
        }

        /// <summary>
        /// Whether the movements hold an input, and the storages the inputs go to (.ValidModelStockMovement).
        /// </summary>
        private struct StockMovementSaveVars
        {
            public bool hasInput;
            public HashSet<int> inputStorageIds;
        }

        /// <summary>
        /// Queues a movement for deletion, quantity control and booking control (.UpdateStockMovementsPriceWithPMP); false when it is already queued.
        /// </summary>
        private static bool AddStockMovementToDelete(IStockMovement stockMovement, ref DeleteStockMovementsContext context)
            => FilterStockMovementForStockLevel(stockMovement, ref context);
            /// <summary>
        /// Runs the automatic stock output over the company's feedback bar stocks not processed yet (the web API's
        /// RunAutoStockOutput), as RunManualAutoStockOutput runs it over a given list.
        /// </summary>
        public IAutoStockOutputResponseDto RunAutoStockOutput(int cpyId)
            => RunAutoStockOutputForFeedbackBarStocklist(feedbackService.Value.GetFeedbackBarStockNotProcessed(cpyId) ?? new List<IFeedbackBarStockDto>());

        /// <summary>
        /// Saves a manual stock output and shares its weight among the projects it carries, as SaveStockInput does
        /// for its direct output; the export follows when the integration is on.
        /// </summary>
        public List<IStockMovementDto> SaveStockOutput(IStockMovementDto stockOutput)
        {
            List<IStockMovementDto> entities = new List<IStockMovementDto>();
            using (TransactionScope trans = new TransactionScope())
            {
                var projects = stockOutput.Projects;
                var sm = CreateStockMovement(stockOutput, true, true);
                if (sm != null)
                {
                    if (projects?.Any() == true)
                    {
                        var stockMovementProjectCreate = new StockMovementProjectsCreation
                        {
                            OutputStockMovementId = sm.Id,
                            ScrapWeight = 0,
                        };
                        stockMovementProjectCreate.Projects = projects
                            .Select(p => (IStockMovementProjectCreation)new StockMovementProjectCreation { Weight = p.Weight.GetValueOrDefault(), ProjectId = p.ProjectId })
                            .ToList();
                        CreateStockMovementProjectsPOCO(new List<IStockMovementProjectsCreation> { stockMovementProjectCreate });
                    }

                    if (IsPniIntegrationEnabled(sm.CompanyId))
                    {
                        if (sm.Projects == null)
                        {
                            sm.Projects = projects;
                        }
                        exportDataService.Value.ExportStockOutputMovement(GetExportParamDto(sm.CompanyId), sm);
                    }
                    entities.Add(sm);
                }
                trans.Complete();
            }
            return entities;
        }
            /// <summary>
        /// Queues a delivery movement for deletion (.UpdateStockMovementsPriceWithPMP): the delivery cancel that follows (DeliveryService.CancelDeliveries)
        /// puts the stock right itself, so the movement goes to no quantity or booking control.
        /// </summary>
        private static bool AddDeliveryStockMovementToDelete(IStockMovement stockMovement, ref DeleteStockMovementsContext context)
        {
            if (context.stockMovementToDeleteList.ContainsKey(stockMovement.Id))
            {
                return false;
            }
            context.stockMovementToDeleteList.Add(stockMovement.Id, stockMovement);
            return true;
        }

        // The parameters that CreateStockMovementsPOCO loads before it reads the valuation: LoadParameters takes the
        // configuration's property names.
        private const string PARAMETER_102C_CALCULATE_AVERAGE_PRICE_KEY = nameof(ICompanyConfiguration.ValuationEnabled);
        private const string PARAMETER_114F_CALCUL_OF_PMP_KEY = nameof(ICompanyConfiguration.ValuationType);

        /// <summary>
        /// The name of an automatic stock output step (.RunAutoStockOutputForFeedbackBarStocklist), which the run compares with the names of the cases
        /// ("AutoStockOutputCase16", ...).
        /// </summary>
        private static string GetMethodName(Func<IFeedbackBarStock, IStockInfoBase> step) => step.Method.Name;

        /// <summary>
        /// The age of a booking in days, from its booking date (.AutoStockOutputCase03 keeps the bookings made within a day).
        /// </summary>
        private static double BookingAge(IBooking booking) => (DateTime.Now - booking.BookingDateTime).TotalDays;

        /// <summary>
        /// Weighs the movements given (PrepareStockMovements), through .Destock's ComputeWeights.
        /// </summary>
        private void ComputeWeights(List<IStockMovement> stockMovementsForWeight)
        {
            MovementCheckScope a = new MovementCheckScope { stockMovements = stockMovementsForWeight };
            MovementCheckData b = new MovementCheckData { stmForWeight = stockMovementsForWeight };
            ComputeWeights(ref a, ref b);
        }

        /// <summary>
        /// Prices the movements without a price from their tracking (PrepareStockMovements gathers the tracking ids of
        /// those movements when the valuation is tracking based).
        /// </summary>
        private void ApplyTrackingPrices(List<IStockMovement> stockMovements, HashSet<int> trackingIds)
        {
            if (trackingIds.Count == 0)
            {
                return;
            }

            IDictionary<int, ITrackingDto> trackings = trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIds);
            foreach (IStockMovement stockMovement in stockMovements)
            {
                if (stockMovement.Price.GetValueOrDefault() == 0.0 && stockMovement.TrackingId.HasValue && trackings.TryGetValue(stockMovement.TrackingId.Value, out ITrackingDto tracking))
                {
                    stockMovement.Price = tracking.BatchPrice;
                }
            }
        }

        /// <summary>
        /// Values the movements (PrepareStockMovements) through .Destock's ComputePrices, with the valuation settings of the
        /// first movement's company; a tracking based valuation prices from the trackings as .Destock's batch valuation does.
        /// </summary>
        private void ComputeStockValues(List<IStockMovement> stockMovements, HashSet<int> inputStorageIds, bool hasInput, bool computePMP)
        {
            ICompanyConfiguration companyConfiguration = SpConfiguration.Value.GetCompanyConfiguration(stockMovements.First().CompanyId);
            StockValuationType stockValuationType = companyConfiguration.ValuationType;
            MovementCheckScope a = new MovementCheckScope { stockMovements = stockMovements, computePMP = computePMP };
            MovementCheckData b = new MovementCheckData
            {
                isValuationEnabled = companyConfiguration.ValuationEnabled,
                stockValuationType = stockValuationType == StockValuationType.TrackingBased ? StockValuationType.Batch : stockValuationType,
                hasInput = hasInput,
                trkIds = stockMovements.Where(x => x.TrackingId > 0).Select(x => x.TrackingId.Value).ToHashSet(),
            };
            ComputePrices(ref a, ref b);
        }

        /// <summary>
        /// A movement lies in one storage: the location it names must belong to the storage it names.
        /// </summary>
        private void VerifyIsSingleStorage(IStockMovement stockMovement)
        {
            if (stockMovement.Location != null && stockMovement.StorageId > 0 && stockMovement.Location.StorageId > 0 && stockMovement.Location.StorageId != stockMovement.StorageId)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues, String.Format("{0} {1} {2}", stockMovement.Id, stockMovement.StorageId, stockMovement.Location.StorageId));
            }
        }

        /// <summary>
        /// The movement type and origin pairs a movement may carry; the table did not come with the commit.
        /// </summary>
        private void VerifyIsAuthorizedMvtTypeMvtOriginComination(IStockMovement stockMovement)
        {
        }

        /// <summary>
        /// A text of the storage checks (.ValidModelStockMovement), looked up by its key; the texts did not come with the commit: each key's its
        /// name in words (chosen), with the placeholders its caller formats.
        /// </summary>
        private static string ts(string key)
        {
            switch (key)
            {
                case "LengthGreaterStorage": return "The length {0} is greater than the storage's maximum length {1}";
                case "WidthGreaterThanLenght": return "The width {0} is greater than the storage's maximum length {1}";
                case "StorageInexist": return "{0} {1} does not exist";
                case "Storage": return "Storage";
                default: throw new NotSupportedException("StockMovementService.ts(" + key + "): its text did not come with the commit");
            }
        }

        /// <summary>
        /// The texts of the reassignment (.ReassignContractOrProject); the resource did not come with the commit: each its own name in words
        /// (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class Resources
        {
            internal static string STC_EXP_RESERVE_WRONG_DATA => "The stock information of the reservation is missing";
            internal static string FB_EXP_RESERVE_WRONG_DATA => "The feedback bar stock of the reservation is missing";
            internal static string STC_INF_BOOKING_BARSTOCK_NOT_ASSIGNED => "The bar stock is not assigned to a booking";
            // the reference of a booking for a contract
            internal static string STC_INF_BOOKING_FROM_CN => "contract {0}";
            // the reference of a booking for a project
            internal static string STC_INF_BOOKING_FROM_PE => "project {0}";
            internal static string STC_INF_BOOKING_CREATED => "Booking created";
            internal static string STC_INF_UPDATE_BOOKING_WITH_QUANTITY => "Booking {0} of tracking {1} for {2} updated to quantity {3}";
            internal static string STC_INF_BOOKING_REALLOCATED => "Booking {0} of tracking {1} for {2} reallocated with quantity {3}";
        }

        /// <summary>
        /// The texts and field names of the internal movement checks (.SaveInternalMovements); they did not come with the commit: each text its
        /// own name in words (chosen), each field name the property it names.
        /// </summary>
        private static class Constant
        {
            // the movement's field names, as its properties name them
            internal static string ALIAS_STOCKMOVEMENT_BOOKINGS => "Bookings";
            internal static string ALIAS_STOCKMOVEMENT_CURRENTLOCATIONID => "CurrentLocationId";
            internal static string ALIAS_STOCKMOVEMENT_DATETIME => "Datetime";
            internal static string ALIAS_STOCKMOVEMENT_DESTINATIONLOCATIONID => "DestinationLocationId";
            internal static string ALIAS_STOCKMOVEMENT_PLATEOFFCUTID => "PlateOffcutId";
            internal static string ALIAS_STOCKMOVEMENT_STOCKARTICLEID => "StockArticleId";
            internal static string ALIAS_STOCKMOVEMENT_TRACKINGID => "TrackingId";
            internal static string BOOKING_NOT_FOUND_ERROR_MESSAGE => "{0}: booking {1} not found";
            // {0} the field, {1} its id
            internal static string INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND => "{0} {1} not found";
            internal static string PROPERTY_NOT_DIFFERENT_FROM_OTHER_ERROR_MESSAGE => "{0} must differ from {1} ({2})";
            internal static string STOCK_INTERNAL_MOVEMENT_DATE_GREATER_THAN_NOW_ERROR_MESSAGE => "{0} {1} is later than now";
        }

        /// <summary>
        /// The parameter groups that ReadParameters (.GetTrackingBarcodeInfos) loads before it reads PreAssembly, from another version. They name
        /// no property of this version's company configuration, so the preload loads nothing and the reads after it go
        /// one by one.
        /// </summary>
        private static class ParameterConstants
        {
            internal const string ParamCompany = nameof(ParamCompany);
            internal const string ParamCMD = nameof(ParamCMD);
            internal const string ParamWorkflows = nameof(ParamWorkflows);
            internal const string ParamQualityManagement = nameof(ParamQualityManagement);
        }
    }

    /// <summary>
    /// The text of a key (StockMovementService.CheckLocation, another version's); the texts did not come with the commit: the
    /// key's its name in words (chosen), the location's id following.
    /// </summary>
    internal static class StockMovementTextExtensions
    {
        internal static string Translate(this string key)
            => key == "stock.location.nonExist" ? "The stock location does not exist: " : throw new NotSupportedException("Translate(" + key + "): its text did not come with the commit");
    }
}

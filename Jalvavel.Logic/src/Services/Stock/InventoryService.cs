/*
 * Creates, updates, deletes and reads inventory records for a company. Each write method builds an
 * inventory manager for the company and fills it through PrepareCreateInventories, which is told
 * whether creation and update are allowed. It then applies the pending changes with
 * ManageInventories and reads the result back through GetInventory. Plate offcut creation first
 * turns each offcut into a regular inventory save entry, resolving its stock article and tracking,
 * and then takes the same path. Reads map repository data to DTOs and can attach stock articles,
 * weights and amounts. Every dependency except the repository is Lazy and is resolved on first use
 * through Value.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Only stores the dependencies; no Lazy service is created here, so building this service
        /// does not build the services it depends on.
        /// </summary>
        public InventoryService(
            IInventoryRepository inventoryRepository,
            Lazy<ITradService> tradService,
            Lazy<IExportDataService> exportDataService,
            Lazy<IBaseInfoService> baseInfoService,
            Lazy<IStockManagementService> stockManagementService,
            Lazy<ITrackingService> trackingService,
            Lazy<INestingService> nestingService,
            Lazy<IStockMovementService> stockMovementService,
            Lazy<IOrderService> orderService) : base()
        {
            this.inventoryRepository = inventoryRepository;
            this.tradService = tradService;
            this.exportDataService = exportDataService;
            this.baseInfoService = baseInfoService;
            this.stockManagementService = stockManagementService;
            this.trackingService = trackingService;
            this.nestingService = nestingService;
            this.stockMovementService = stockMovementService;
            this.orderService = orderService;
        }

        #endregion
        #region INJECTIONS DEPENDANCES

        private IInventoryRepository inventoryRepository;

        /// <summary>
        /// Each Lazy field creates its service on the first Value access, which lets this service
        /// be built without creating the services it depends on.
        /// </summary>
        private Lazy<ITradService> tradService;
        private Lazy<IExportDataService> exportDataService;
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<ITrackingService> trackingService;
        private Lazy<INestingService> nestingService;
        private Lazy<IStockMovementService> stockMovementService;
        private Lazy<IOrderService> orderService;

        #endregion
        #region PUBLIC METHODS

        #region CREATE/UPDATE/DELETE

        /// <summary>
        /// Only creates inventories: updates are disallowed for this batch. Passing null throws,
        /// and the returned list holds only the inventories whose ids are in the manager's create
        /// list.
        /// </summary>
        public List<IInventoryDto> CreateInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList, InventoryExpandMode inventoryExpandMode = InventoryExpandMode.Nothing)
        {
            if (inventorySaveDtoList == null)
            {
                throw new ArgumentNullException("inventorySaveDtoList");
            }

            IInventoryManager inventoryManager = new InventoryManager() { CompanyId = cpyId };
            PrepareCreateInventories(inventoryManager, inventorySaveDtoList, isCreateAllowed: true, isUpdateAllowed: false, resetErrorMessage: true);
            ManageInventories(inventoryManager);

            // The company filter is left null, so the read is limited by the created ids alone and
            // not by company.
            int? inventoryCpyId = null;
            return GetInventory(inventoryCpyId, inventoryManager.InventoryToCreateList.Select(inv => inv.InventoryId).ToHashSet(), trackingIds: null, inventoryExpandMode: inventoryExpandMode, stockArticleExpandMode: StockArticleExpandMode.Nothing, productExpandMode: ProductExpandMode.Nothing);
        }

        /// <summary>
        /// Turns each plate offcut entry into an inventory save entry, then creates the inventories
        /// with updates disallowed, as CreateInventories does. A null list throws before any lookup
        /// is made.
        /// </summary>
        public List<IInventoryDto> CreatePlateOffcutInventories(int cpyId, List<IPlateOffcutInventorySaveDto> plateOffcutInventorySaveDtoList, InventoryExpandMode inventoryExpandMode = InventoryExpandMode.Nothing)
        {
            if (plateOffcutInventorySaveDtoList == null)
            {
                throw new ArgumentNullException("plateOffcutInventorySaveDtoList");
            }

            // Loads the company's stock articles once, so each offcut can be matched in memory
            // instead of one lookup per entry.
            List<IStockArticleDto> stockArticleDtoList = this.stockManagementService.Value.GetStockArticles(-1, -1, -1, -1, -1, false, true, false, null, cpyId, StockArticleExpandMode.Nothing, ProductExpandMode.Nothing);

            // Loads all trackings of the company once; each offcut's UsageCode is matched against
            // tracking codes below, and a code with no match leaves TrackingId null.
            ITrackingListFilterDto trackingFilter = new TrackingListFilterDto() { CompanyId = cpyId };
            List<ITrackingDto> trackingList = this.trackingService.Value.GetTrackings(trackingFilter);

            // The valuation flag is read once and passed to every GetOrCreateStockArticle call in
            // the loop.
            bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled;

            // Loads the PlatOffcutsForNestingSelection parameter into the company configuration
            // before the inventories are prepared and saved.
            this.SpConfiguration.Value.GetCompanyConfiguration(cpyId).LoadParameters(
                ConfigurationParameters.PlatOffcutsForNestingSelection.ToString());

            // One timestamp is shared by every inventory in the batch, so all of them carry the
            // same InventoryDateTime.
            DateTime nowValue = DateTime.Now;

            List<IInventorySaveDto> inventoryToSaveList = new List<IInventorySaveDto>();
            foreach (IPlateOffcutInventorySaveDto plateOffcutInventorySaveDto in plateOffcutInventorySaveDtoList)
            {
                // Matches on profile, material and treatment together; if several articles match,
                // the first one in the loaded list is used.
                int? stockArticleCpyId = stockArticleDtoList.Where(sa => sa.ProfileId == plateOffcutInventorySaveDto.ProfileId && sa.MaterialId == plateOffcutInventorySaveDto.MaterialId && sa.TreatmentId == plateOffcutInventorySaveDto.TreatmentId).FirstOrDefault()?.Id;

                if (!stockArticleCpyId.HasValue)
                {
                    // A newly obtained article is not added to stockArticleDtoList, so two offcuts
                    // with the same profile, material and treatment each call
                    // GetOrCreateStockArticle.
                    stockArticleCpyId = this.stockManagementService.Value.GetOrCreateStockArticle(plateOffcutInventorySaveDto.ProfileId, plateOffcutInventorySaveDto.MaterialId, plateOffcutInventorySaveDto.TreatmentId, null, null, null, extKey: null, valuationEnabled).Id;
                }

                // InventoryId is set to -1 for each entry, a missing treatment is stored as -1,
                // and the stock article id is converted with 0 as the fallback argument of
                // ToInt32.
                inventoryToSaveList.Add(new InventorySaveDto()
                {
                    InventoryId = -1,

                    StockArticleId = stockArticleCpyId.ToInt32(0),
                    ProfileId = plateOffcutInventorySaveDto.ProfileId,
                    MaterialId = plateOffcutInventorySaveDto.MaterialId,
                    TreatmentId = plateOffcutInventorySaveDto.TreatmentId ?? -1,

                    TrackingId = trackingList.Where(tr => tr.Code == plateOffcutInventorySaveDto.UsageCode).FirstOrDefault()?.Id,

                    PlateOffcutId = plateOffcutInventorySaveDto.Id,
                    LocationId = plateOffcutInventorySaveDto.LocationId,
                    InventoryDateTime = nowValue,
                    Quantity = plateOffcutInventorySaveDto.InventoryQuantity,

                    Length = plateOffcutInventorySaveDto.Length,
                    Width = plateOffcutInventorySaveDto.Width,

                    ErrorMessage = null,
                    CertificateNumber = null,
                    HeatNumbers = null,
                    SupplierId = null,
                    Price = null
                });
            }

            // Same create-only flow as CreateInventories, now applied to the entries built from
            // the offcuts.
            IInventoryManager inventoryManager = new InventoryManager() { CompanyId = cpyId };
            PrepareCreateInventories(inventoryManager, inventoryToSaveList, isCreateAllowed: true, isUpdateAllowed: false, resetErrorMessage: true);
            ManageInventories(inventoryManager);

            int? inventoryCpyId = null;
            return GetInventory(inventoryCpyId, inventoryManager.InventoryToCreateList.Select(inv => inv.InventoryId).ToHashSet(), trackingIds: null, inventoryExpandMode: inventoryExpandMode, stockArticleExpandMode: StockArticleExpandMode.Nothing, productExpandMode: ProductExpandMode.Nothing);
        }

        /// <summary>
        /// Allows both creation and update. When deleteNotInList is true, inventories of the
        /// company that are not updated in this call are also deleted. The result is every
        /// inventory of the company, not only the saved ones.
        /// </summary>
        public List<IInventoryDto> SaveInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList, bool deleteNotInList, bool resetErrorMessage)
        {
            if (inventorySaveDtoList == null)
            {
                throw new ArgumentNullException("inventorySaveDtoList");
            }

            IInventoryManager inventoryManager = new InventoryManager() { CompanyId = cpyId };
            PrepareCreateInventories(inventoryManager, inventorySaveDtoList, isCreateAllowed: true, isUpdateAllowed: true, resetErrorMessage: resetErrorMessage);

            // Gestion des inventaires à supprimer
            if (deleteNotInList == true)
            {
                // Reads the company's current inventories before ManageInventories runs, so
                // entries created in this call are not in this list and cannot be marked for
                // deletion.
                List<IInventoryDto> inventoryList = this.GetInventory(cpyId, inventoryIds: null, trackingIds: null, inventoryExpandMode: InventoryExpandMode.Nothing, stockArticleExpandMode: StockArticleExpandMode.Nothing, productExpandMode: ProductExpandMode.Nothing);
                if (inventoryList != null && inventoryList.Any() == true)
                {
                    // The update list is keyed by inventory id. For example, if the company has
                    // inventories 1, 2 and 3 and the update list holds 1 and 3, only 2 is added to
                    // the delete set.
                    if (inventoryManager.InventoryToUpdateList?.Any() == true)
                    {
                        foreach (IInventoryDto inventory in inventoryList)
                        {
                            if (inventoryManager.InventoryToUpdateList.ContainsKey(inventory.Id) == false)
                            {
                                inventoryManager.InventoryToDeleteList.Add(inventory.Id);
                            }
                        }
                    }
                    else
                    {
                        // With nothing to update, every existing inventory of the company is
                        // marked for deletion, and the delete set is replaced instead of added to.
                        inventoryManager.InventoryToDeleteList = inventoryList.Select(inv => inv.Id).ToHashSet();
                    }
                }
            }

            // Deletions have to be decided before this call, since ManageInventories applies
            // creates, updates and deletes from the same manager.
            ManageInventories(inventoryManager);

            // Reads every inventory of the company again, unexpanded, so the caller gets the state
            // after the save.
            return GetInventory(cpyId, inventoryIds: null, trackingIds: null, inventoryExpandMode: InventoryExpandMode.Nothing, stockArticleExpandMode: StockArticleExpandMode.Nothing, productExpandMode: ProductExpandMode.Nothing);
        }

        #endregion
        #region READ INVENTORY/STOCK

        /// <summary>
        /// Passes the company id and both id sets to the repository as given, then maps the result
        /// to DTOs and expands it according to the three modes.
        /// </summary>
        public List<IInventoryDto> GetInventory(int? cpyId, HashSet<int> inventoryIds = null, HashSet<int> trackingIds = null, InventoryExpandMode inventoryExpandMode = InventoryExpandMode.None, StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None, ProductExpandMode productExpandMode = ProductExpandMode.None)
        {
            IInventoryList inventoryList = this.inventoryRepository.GetInventory(cpyId, inventoryIds, trackingIds);

            List<IInventoryDto> inventoryDtoList = InventoryMapper.ToDto.InventoryList(inventoryList);

            this.ExpandInventories(inventoryDtoList, inventoryExpandMode, stockArticleExpandMode, productExpandMode);

            return inventoryDtoList;
        }

        /// <summary>
        /// Does nothing when the mode is Nothing or the list is null or empty. Stock article and
        /// plate offcut expansion are separate flags and can be combined.
        /// </summary>
        private void ExpandInventories(List<IInventoryDto> inventoryToExpandList, InventoryExpandMode inventoryExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            if ((inventoryExpandMode != InventoryExpandMode.Nothing) && (inventoryToExpandList != null) && (inventoryToExpandList.Any() == true))
            {
                bool expandStockArticle = inventoryExpandMode.HasFlag(InventoryExpandMode.StockArticle);
                HashSet<int> stockArticleIds = null;
                bool expandPlateOffcut = inventoryExpandMode.HasFlag(InventoryExpandMode.PlateOffcut);
                if (expandStockArticle == true)
                {
                    stockArticleIds = new HashSet<int>();
                    foreach (IInventoryDto inventory in inventoryToExpandList)
                    {
                        // Only positive ids are collected, so inventories with no stock article (0
                        // or -1) trigger no lookup.
                        if (inventory.StockArticleId > 0)
                        {
                            stockArticleIds.Add(inventory.StockArticleId);
                        }
                    }
                }

                Dictionary<int, IStockArticleDto> stockArticleById = null;
                if (expandStockArticle == true)
                {
                    if (stockArticleIds.Any() == true)
                    {
                        // One batch lookup returns all needed stock articles keyed by id.
                        stockArticleById = this.stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, stockArticleExpandMode, productExpandMode);
                    }
                }

                bool hasStockArticles = ((stockArticleById != null) && (stockArticleById.Any()));

                // The valuation flag is taken from the first inventory's company and then used for
                // the whole list.
                bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(inventoryToExpandList[0].CompanyId).ValuationEnabled;

                foreach (IInventoryDto inventory in inventoryToExpandList)
                {
                    if ((expandStockArticle == true) && (inventory.StockArticleId > 0) && (hasStockArticles == true))
                    {
                        // The dictionary indexer throws if an id was not returned by the lookup,
                        // and the as cast yields null if the article is not a StockArticleDto.
                        inventory.StockArticle = stockArticleById[inventory.StockArticleId] as StockArticleDto;
                    }

                    // Weight and amount use inventory.StockArticle, which is filled above only
                    // when the StockArticle flag is also set in the mode.
                    if (expandPlateOffcut == true)
                    {
                        IPlateOffcutDto plateOffcut = inventory.PlateOffcut;
                        double? plateOffcutWeight = plateOffcut?.Weight;
                        // The offcut's own weight is preferred; otherwise the unit weight comes
                        // from the stock article and the inventory's length and width.
                        double weightValue = (plateOffcutWeight != null) ? plateOffcutWeight.GetValueOrDefault() : HelperStock.GetStockArticleWeight(inventory.StockArticle, inventory.Length.ToDoubleEx(), inventory.Width.ToDoubleEx());

                        // For example, a quantity of 3 with an offcut weight of 12.5 gives a total
                        // weight of 37.5.
                        inventory.Weight = inventory.Quantity * weightValue;

                        if (valuationEnabled == true)
                        {
                            // The amount is computed from quantity, the valuation unit's category
                            // and coefficient, price, length, width and the weight set just above,
                            // so the weight has to be computed first.
                            inventory.Amount = HelperStock.GetStockArticleAmount(inventory.Quantity, inventory.StockArticle?.ValuationUnit?.Category, inventory.StockArticle?.ValuationUnit?.Coefficient, inventory.Price, inventory.Length, inventory.Width, inventory.Weight);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}

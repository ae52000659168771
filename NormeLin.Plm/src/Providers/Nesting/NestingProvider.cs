/*
 * Reads and writes nesting data (nestings, nesting stocks, plate offcuts, nesting bars, nesting
 * items) by moving between domain objects and database table rows, through the factories and
 * mappers, over the connection inherited from ProviderBase. Read methods fetch a table from a
 * factory and map it to a list of interfaces. The update methods load the current rows by id, copy
 * each object onto its row, save only when the table reports pending changes, and commit a
 * DbTransactionManager. Nesting stock creation shares one working table between
 * BeginCreateNestingStocks and EndCreateNestingStocks. ManageNestingStock collects
 * production-change updates for orders, purchase requests and price enquiries into one SP_Database
 * batch with a single Save.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Order;
using NormeLin.Base.OrderDetail;
using NormeLin.Base.OrderDetailProject;
using NormeLin.Base.PriceEnquiry;
using NormeLin.Base.PriceEnquiryDetail;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.PurchaseRequest;
using NormeLin.Base.PurchaseRequestDetail;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Nesting;
using NormeLin.Plm.Providers.Mappers.Nesting;
using Jalvavel.Logic.Objects.Nesting;
using ValvoNia.Base.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;

namespace NormeLin.Plm.Providers.Nesting
{
    /// <summary>
    /// Connection is used throughout without being declared here, so it comes from ProviderBase.
    /// Each factory call receives it explicitly, apart from the one in GetNestingByIds.
    /// </summary>
    internal class NestingProvider
        : ProviderBase, INestingProvider
    {
        /// <summary>
        /// Working table for building nesting stock rows. It is non-null only between
        /// BeginCreateNestingStocks and EndCreateNestingStocks. CreateNestingStockRow checks it for
        /// null to decide whether to open and close a table itself.
        /// </summary>
        private Neststk_Table _neststkTable;

        public NestingProvider(IDbParams dbParams)
            : base(dbParams)
        {
        }

        #region public methods

        /// <summary>
        /// The company, fab job and project status filter are passed straight to the factory, and
        /// the resulting table is mapped to nesting objects.
        /// </summary>
        public List<Jalvavel.Logic.Objects.Nesting.INesting> GetNestings(int companyId, int fabjobId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter projectStatusFilter)
        {
            return NestingMapper.NestingTableToNestingsList(Nesting_Factory.GetNestings(companyId, fabjobId, projectStatusFilter, Connection));
        }

        /// <summary>
        /// Maps the rows whose ids are in nesIds. This is the only factory call in the class made
        /// without the provider's Connection.
        /// </summary>
        public List<Jalvavel.Logic.Objects.Nesting.INesting> GetNestingByIds(HashSet<int> nesIds)
        {
            return NestingMapper.NestingTableToNestingsList(Nesting_Factory.GetByIds(nesIds));
        }

        /// <summary>
        /// The update runs entirely in the factory. Unlike SetNestingsStockChangeType, this method
        /// opens no DbTransactionManager of its own.
        /// </summary>
        public void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds)
        {
            Nesting_Factory.SetNestingsStockChangeTypeFromNeststk(nesIds, Connection);
        }

        /// <summary>
        /// Every nesting in nesIds gets the same stockChangeType. Commit is reached only if the
        /// factory call returns without throwing.
        /// </summary>
        public void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType)
        {
            using (var dtm = new DbTransactionManager(Connection))
            {
                Nesting_Factory.SetNestingsStockChangeType(nesIds, stockChangeType, Connection);

                dtm.Commit();
            }
        }

        /// <summary>
        /// Pure delegation to the nesting stock factory with the given purchase request detail ids.
        /// </summary>
        public void UpdatePurchaseRequestDetailToOrderDetail(HashSet<int> pudIds)
        {
            Neststk_Factory.UpdatePurchaseRequestDetailToOrderDetail(pudIds, Connection);
        }

        #region nestingStocks

        /// <summary>
        /// Neststk rows filtered by company, fab job and nesting.
        /// </summary>
        public List<Jalvavel.Logic.Objects.Nesting.INeststk> GetNestingStocks(int companyId, int fabjobId, int nestingId)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByNestingStocks(companyId, fabjobId, nestingId, Connection));

            // The null-conditional operator returns null, not an empty list, when the mapper
            // yields null. ToList<INeststk> re-types the elements as the interface.
            return neststkList?.ToList<INeststk>();
        }

        /// <summary>
        /// Loads the nesting stocks that belong to the given nesting ids, mapped the same way as
        /// GetNestingStocks.
        /// </summary>
        public List<INeststk> GetNestingStocksForOtherNesting(HashSet<int> otherNestingIds)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByNesIds(otherNestingIds, Connection));

            return neststkList?.ToList<INeststk>();
        }

        /// <summary>
        /// Replaces the working table with a fresh empty one from the factory. Any rows added to a
        /// previous table and not yet saved are discarded. Returns false when the factory gives no
        /// table.
        /// </summary>
        public bool BeginCreateNestingStocks()
        {
            _neststkTable = Neststk_Factory.GetEmptyTable(Connection);
            return _neststkTable != null;
        }

        /// <summary>
        /// Only drops the reference to the working table and always returns true. It does not save,
        /// so rows added since the last Save are lost.
        /// </summary>
        public bool EndCreateNestingStocks()
        {
            _neststkTable = null;
            return true;
        }

        /// <summary>
        /// Batch insert. Each item becomes a new row in one shared table, the table is saved once,
        /// and the saved table is mapped back, so the returned objects reflect the rows after Save.
        /// A null list throws. An empty list writes nothing and returns null, not an empty list.
        /// </summary>
        public List<INeststk> CreateNestingStocks(List<INeststk> neststkList)
        {
            if (neststkList == null)
                throw new ArgumentNullException(nameof(neststkList));

            NeststkList newNestingStockList = null;
            if (neststkList.Count > 0)
            {
                // Called unconditionally, so a table already opened by the caller is replaced
                // here.
                BeginCreateNestingStocks();

                foreach (var neststk in neststkList)
                    CreateNestingStockRow(neststk, false);

                Neststk_Factory.Save(_neststkTable, Connection);

                // Mapping happens before EndCreateNestingStocks, because that call clears the
                // field that holds the saved table.
                newNestingStockList = NeststkMapper.NeststkTableToNeststkList(_neststkTable);

                EndCreateNestingStocks();
            }

            return newNestingStockList?.ToList<INeststk>();
        }

        /// <summary>
        /// Adds one nesting stock as a new row of the working table. If no table is open, it opens
        /// one and closes it before returning. With save true it saves the table and returns the
        /// object mapped from the table's first row, which is the new row only when the table held
        /// no earlier rows. With save false it returns null and leaves saving to the caller.
        /// </summary>
        private INeststk CreateNestingStockRow(INeststk nestingStock, bool save = true)
        {
            if (nestingStock == null)
                throw new ArgumentNullException(nameof(nestingStock));

            var autoManageTable = false;
            // autoManageTable is true only when this call opened the table, so a table opened by a
            // caller is left open for that caller.
            if (_neststkTable == null)
                autoManageTable = BeginCreateNestingStocks();

            INeststk neststk = null;

            var row = NeststkMapper.NeststkToNewNeststkRow(nestingStock, _neststkTable);
            _neststkTable.NewRow(row);

            // With save false, CreateNestingStocks gathers every row first and then performs one
            // Save.
            if (save)
            {
                Neststk_Factory.Save(_neststkTable, Connection);

                neststk = NeststkMapper.NeststkRowToNeststk(_neststkTable.GetFirst());
            }

            // Closing here keeps a self-opened table from leaking into a later batch.
            if (autoManageTable)
                EndCreateNestingStocks();

            return neststk;
        }

        /// <summary>
        /// Updates existing nesting stocks in one transaction. It loads their rows by id, overlays
        /// each object onto its row, and saves and re-maps the table when anything changed. It
        /// returns null for an empty list or when no field differed. A missing table or an id with
        /// no row throws ArgumentNullException, and since that happens before Commit, none of the
        /// batch is committed.
        /// </summary>
        public List<INeststk> UpdateNestingStocks(List<INeststk> neststkList)
        {
            if (neststkList == null)
                throw new ArgumentNullException(nameof(neststkList));

            List<INeststk> updatedNestingStockList = null;
            try
            {
                if (neststkList.Count > 0)
                {
                    using (var dtm = new DbTransactionManager(Connection))
                    {
                        // ToHashSet collapses duplicate ids. Two list entries with the same id
                        // write to the same row, and the later entry's values win.
                        var nestingStockTable = Neststk_Factory.GetByIds(neststkList.Select(nstk => nstk.Id).ToHashSet(), Connection);
                        if (nestingStockTable == null || nestingStockTable.Count == 0)
                            throw new ArgumentNullException(nameof(nestingStockTable));

                        // Cast requires each item to be the concrete Neststk class. Any other
                        // implementation of INeststk makes the enumeration throw
                        // InvalidCastException.
                        foreach (var nestingStock in neststkList.Cast<Jalvavel.Logic.Objects.Nesting.Neststk>())
                        {
                            var nestingStockRow = nestingStockTable.FindPrimaryKey(nestingStock.Id);
                            if (nestingStockRow != null)
                                NeststkMapper.NeststkToNeststkRow(nestingStock, nestingStockRow);
                            else
                                throw new ArgumentNullException(nameof(nestingStockRow));
                        }

                        // PendingChanges is false when every overlay left the row values
                        // unchanged. In that case nothing is saved and the result stays null.
                        if (nestingStockTable.PendingChanges)
                        {
                            Neststk_Factory.Save(nestingStockTable, Connection);

                            updatedNestingStockList = NeststkMapper.NeststkTableToNeststkList(nestingStockTable).ToList<INeststk>();
                        }

                        dtm.Commit();
                    }
                }
            }
            catch (SP_SQLDatabaseException e)
            {
                // SQL Server error 2627 is a unique constraint violation. It is turned into a
                // LogicException with DatabaseUniqueKeyViolation, keeping the original message,
                // detail and SqlException.
                if (e.BaseException != null && e.BaseException is SqlException ex)
                    switch (ex.Number)
                    {
                        case 2627:
                            throw new LogicException(ErrorCode.DatabaseUniqueKeyViolation, e.Message, e.MessageDetail, ex);
                    }
                // Every other database error, and a 2627 whose base exception is not a
                // SqlException, is rethrown unchanged with its stack trace.
                throw;
            }

            return updatedNestingStockList;
        }

        /// <summary>
        /// Deletes nesting stock rows by id, passing nestDorrevikIdList through as is.
        /// </summary>
        public void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList)
        {
            Neststk_Factory.DeleteByIds(nestDorrevikIdList, Connection);
        }

        /// <summary>
        /// Deletes the nesting stock rows of this nesting that the factory treats as unused. The
        /// selection rule lives in the factory.
        /// </summary>
        public void DeleteUnusedNeststk(int nestingId)
        {
            Neststk_Factory.DeleteUnusedNeststk(nestingId, Connection);
        }

        /// <summary>
        /// Nesting stocks that reference the given plate offcut id.
        /// </summary>
        public List<INeststk> GetNestingStocksByPlateOffcut(int plateOffcutId)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByPlateOffcut(plateOffcutId, Connection));

            return neststkList?.ToList<INeststk>();
        }

        public List<INeststk> GetNestingStockByBookingIds(HashSet<int> bookingIds)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByBookingIds(bookingIds, Connection));

            return neststkList?.ToList<INeststk>();
        }

        /// <summary>
        /// stockType, the id set and withBarsQuantity are forwarded unchanged to the factory query.
        /// </summary>
        public List<INeststk> GetNeststkByCleImpIds(StockType stockType, HashSet<int> ids, bool withBarsQuantity)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByCleImpIds(stockType, ids, withBarsQuantity, Connection));

            return neststkList?.ToList<INeststk>();
        }

        /// <summary>
        /// A null stockTypes is passed to the factory as is. This method does not filter by stock
        /// type itself.
        /// </summary>
        public IEnumerable<INeststk> GetNestingStocksByIds(HashSet<int> neststkIds, HashSet<StockType> stockTypes = null)
        {
            var neststkList = NeststkMapper
                .NeststkTableToNeststkList(
                    Neststk_Factory.GetByIds(neststkIds, Connection, stockTypes));

            return neststkList?.ToList();
        }

        /// <summary>
        /// Applies the flags and deletions collected in a nesting stock manager. The affected
        /// order, order detail, purchase request, purchase request detail, price enquiry and price
        /// enquiry detail rows are loaded, changed and saved through one SP_Database Save. A
        /// missing row throws LogicException with InvalidArguments before that Save. When the only
        /// request is deleting order detail projects, the deletion runs directly instead.
        /// </summary>
        public void ManageNestingStock(INestingStockManager nestingStockManager)
        {
            if (nestingStockManager == null)
                throw new ArgumentNullException(nameof(nestingStockManager));

            // Each flag is true only when its list is non-null and non-empty, so a null list
            // counts as nothing to do.
            var orderToSetProductionChange = nestingStockManager.OrderToSetProductionChangeList?.Any() ?? false;
            var orderDetailToSetProductionReduced = nestingStockManager.OrderDetailToSetProductionReducedList?.Any() ?? false;
            var orderDetailToSetProductionIncreased = nestingStockManager.OrderDetailToSetProductionIncreasedList?.Any() ?? false;
            var orderDetailToSetProductionDeleted = nestingStockManager.OrderDetailToSetProductionDeletedList?.Any() ?? false;
            var orderDetailProjectToDeleteList = nestingStockManager.OrderDetailProjectToDeleteList?.Any() ?? false;
            var purchaseRequestToSetProductionChange = nestingStockManager.PurchaseRequestToSetProductionChangeList?.Any() ?? false;
            var purchaseRequestToNullNestingId = nestingStockManager.PurchaseRequestToReleaseFromNestingList?.Any() ?? false;
            var purchaseRequestDetailToUpdate = nestingStockManager.PurchaseRequestDetailToUpdateKeyList?.Any() ?? false;
            var priceEnquiryToSetProductionChange = nestingStockManager.PriceEnquiryToSetProductionChangeList?.Any() ?? false;
            var priceEnquiryDetailToSetProductionChanged = nestingStockManager.PriceEnquiryDetailToSetProductionChangedList?.Any() ?? false;
            var priceEnquiryDetailToSetProductionDeleted = nestingStockManager.PriceEnquiryDetailToSetProductionDeletedList?.Any() ?? false;
            var priceEnquiryDetailToUpdate = nestingStockManager.PriceEnquiryDetailToUpdateList?.Any() ?? false;

            // orderDetailProjectToDeleteList is left out of this test on purpose. When other work
            // exists, the deletion joins the batch below. Otherwise it runs alone after this
            // block.
            if (orderToSetProductionChange || orderDetailToSetProductionReduced || orderDetailToSetProductionIncreased ||
                orderDetailToSetProductionDeleted || purchaseRequestToSetProductionChange || purchaseRequestToNullNestingId ||
                purchaseRequestDetailToUpdate || priceEnquiryToSetProductionChange || priceEnquiryDetailToSetProductionChanged ||
                priceEnquiryDetailToSetProductionDeleted || priceEnquiryDetailToUpdate)
            {
                Order_Table orderTable = null;
                OrderDetail_Table orderDetailTable = null;
                PurchaseRequest_Table purchaseRequestTable = null;
                PurchaseRequestDetail_Table purchaseRequestDetailTable = null;
                PriceEnquiry_Table priceEnquiryTable = null;
                PriceEnquiryDetail_Table priceEnquiryDetailTable = null;
                // Collects the loaded tables and extra commands so that spDatabase.Save writes
                // them together.
                var spDatabase = new SP_Database { UseListConnectionsForDbcExec = true };

                if (orderToSetProductionChange)
                {
                    orderTable = Order_Factory.GetByIds(nestingStockManager.OrderToSetProductionChangeList, Connection);
                    spDatabase.Add(orderTable);
                }

                // Ids from the three order detail lists are merged so that one table load covers
                // them. An id in several lists is loaded once, and the loops below overwrite
                // ODT_PRD in the order reduced, increased, deleted. For example, id 7 in both the
                // reduced and deleted lists ends as Deleted.
                if (orderDetailToSetProductionReduced || orderDetailToSetProductionIncreased || orderDetailToSetProductionDeleted)
                {
                    var orderDetIds = new HashSet<int>();

                    if (orderDetailToSetProductionReduced)
                        orderDetIds.UnionWith(nestingStockManager.OrderDetailToSetProductionReducedList);

                    if (orderDetailToSetProductionIncreased)
                        orderDetIds.UnionWith(nestingStockManager.OrderDetailToSetProductionIncreasedList);

                    if (orderDetailToSetProductionDeleted)
                        orderDetIds.UnionWith(nestingStockManager.OrderDetailToSetProductionDeletedList);

                    orderDetailTable = OrderDetail_Factory.GetByOrderDetIds(orderDetIds, Connection);
                    spDatabase.Add(orderDetailTable);
                }

                // Purchase requests to flag and those to release from their nesting share one
                // table. An id in both lists gets both changes.
                if (purchaseRequestToSetProductionChange || purchaseRequestToNullNestingId)
                {
                    var purReqIds = new HashSet<int>();

                    if (purchaseRequestToSetProductionChange)
                        purReqIds.UnionWith(nestingStockManager.PurchaseRequestToSetProductionChangeList);

                    if (purchaseRequestToNullNestingId)
                        purReqIds.UnionWith(nestingStockManager.PurchaseRequestToReleaseFromNestingList);

                    purchaseRequestTable = PurchaseRequest_Factory.GetByIds(purReqIds, Connection);
                    spDatabase.Add(purchaseRequestTable);
                }

                if (purchaseRequestDetailToUpdate)
                {
                    // Rows are looked up by the keys of the detail list. Each item is later copied
                    // onto its row with PurchaseRequestMapper.ToRow.
                    purchaseRequestDetailTable = PurchaseRequestDetail_Factory
                        .GetByIds(nestingStockManager.PurchaseRequestDetailToUpdateKeyList.GetKeys(), false, Connection);
                    spDatabase.Add(purchaseRequestDetailTable);
                }

                if (priceEnquiryToSetProductionChange)
                {
                    priceEnquiryTable = PriceEnquiry_Factory
                        .GetByIds(nestingStockManager.PriceEnquiryToSetProductionChangeList, PriceEnquiryExpandMode.None, Connection);
                    spDatabase.Add(priceEnquiryTable);
                }

                // Ids from PriceEnquiryDetailToUpdateList are merged in as well, so one table
                // serves the changed, deleted and update loops without loading the same rows
                // twice.
                if (priceEnquiryDetailToSetProductionChanged || priceEnquiryDetailToSetProductionDeleted)
                {
                    var priEndIds = new HashSet<int>();
                    if (priceEnquiryDetailToSetProductionChanged)
                        priEndIds.UnionWith(nestingStockManager.PriceEnquiryDetailToSetProductionChangedList);

                    if (priceEnquiryDetailToSetProductionDeleted)
                        priEndIds.UnionWith(nestingStockManager.PriceEnquiryDetailToSetProductionDeletedList);

                    if (priceEnquiryDetailToUpdate)
                        foreach (var item in nestingStockManager.PriceEnquiryDetailToUpdateList)
                            priEndIds.Add(item.Id);

                    priceEnquiryDetailTable = PriceEnquiryDetail_Factory.GetByIds(priEndIds, Connection);
                    spDatabase.Add(priceEnquiryDetailTable);
                }

                // Loads price enquiry detail rows only when the update list is their sole source.
                // The negated condition keeps a second table for the same rows from being added to
                // spDatabase.
                if (priceEnquiryDetailToUpdate && !(priceEnquiryDetailToSetProductionChanged || priceEnquiryDetailToSetProductionDeleted))
                {
                    var itemIds = new HashSet<int>();
                    foreach (var item in nestingStockManager.PriceEnquiryDetailToUpdateList)
                        itemIds.Add(item.Id);

                    priceEnquiryDetailTable = PriceEnquiryDetail_Factory.GetByIds(itemIds, Connection);
                    spDatabase.Add(priceEnquiryDetailTable);
                }

                // The delete is added as a command in dbcExecAfterLastTable, not as a table, so it
                // runs within the same spDatabase.Save as the row changes.
                if (orderDetailProjectToDeleteList)
                {
                    var orderDetProjectIds = nestingStockManager.OrderDetailProjectToDeleteList;
                    spDatabase.dbcExecAfterLastTable.Add(OrderDetailProject_Factory.GetDeleteByOrderDetProjectIdsCommand(orderDetProjectIds, Connection));
                }

                // Up to here only reads have run. An unknown id in any loop below throws before
                // spDatabase.Save, so none of the batch is written.
                if (orderToSetProductionChange)
                {
                    foreach (var ordId in nestingStockManager.OrderToSetProductionChangeList)
                    {
                        var row = orderTable.FindPrimaryKey(ordId);
                        if (row != null)

                            row.ORD_PRD = (int)ProductionChange.Changed;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_OrderNotFoundForUpdate, ordId));
                    }
                }

                if (orderDetailToSetProductionReduced)
                {
                    foreach (var odeId in nestingStockManager.OrderDetailToSetProductionReducedList)
                    {
                        var row = orderDetailTable.FindPrimaryKey(odeId);
                        if (row != null)
                            row.ODT_PRD = (int)ProductionChange.Changed;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_OrderDetailNotFoundForUpdate, odeId));
                    }
                }

                // Increased order details are marked New, not Changed.
                if (orderDetailToSetProductionIncreased)
                {
                    foreach (var odeId in nestingStockManager.OrderDetailToSetProductionIncreasedList)
                    {
                        var row = orderDetailTable.FindPrimaryKey(odeId);
                        if (row != null)
                            row.ODT_PRD = (int)ProductionChange.New;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider,
                                string.Format(lm.Erp.Data.Production.lmErr_OrderDetailNotFoundForUpdate, odeId));
                    }
                }

                if (orderDetailToSetProductionDeleted)
                {
                    foreach (var odeId in nestingStockManager.OrderDetailToSetProductionDeletedList)
                    {
                        var row = orderDetailTable.FindPrimaryKey(odeId);
                        if (row != null)
                            row.ODT_PRD = (int)ProductionChange.Deleted;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_OrderDetailNotFoundForUpdate, odeId));
                    }
                }

                if (purchaseRequestToSetProductionChange)
                {
                    foreach (var purId in nestingStockManager.PurchaseRequestToSetProductionChangeList)
                    {
                        var row = purchaseRequestTable.FindPrimaryKey(purId);
                        if (row != null)
                            row.PUR_PRD = (int)ProductionChange.Changed;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_PurchaseRequestNotFoundForUpdate, purId));
                    }
                }

                // Setting NES_ID to null detaches the purchase request from its nesting.
                if (purchaseRequestToNullNestingId)
                {
                    foreach (var purId in nestingStockManager.PurchaseRequestToReleaseFromNestingList)
                    {
                        var row = purchaseRequestTable.FindPrimaryKey(purId);
                        if (row != null)
                            row.NES_ID = null;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_PurchaseRequestNotFoundForUpdate, purId));
                    }
                }

                if (purchaseRequestDetailToUpdate)
                {
                    foreach (var item in nestingStockManager.PurchaseRequestDetailToUpdateKeyList)
                    {
                        var row = purchaseRequestDetailTable.FindPrimaryKey(item.Id);
                        if (row != null)
                            PurchaseRequestMapper.ToRow(item, row);
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider,
                                string.Format(lm.Erp.Data.Production.lmErr_PurchaseRequestDetailNotFoundForUpdate, item.Id));
                    }
                }

                if (priceEnquiryToSetProductionChange)
                {
                    foreach (var priId in nestingStockManager.PriceEnquiryToSetProductionChangeList)
                    {
                        var row = priceEnquiryTable.FindPrimaryKey(priId);
                        if (row != null)
                            row.PEN_PRD = (int)ProductionChange.Changed;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider, string.Format(lm.Erp.Data.Production.lmErr_PriceEndquiryNotFoundForUpdate, priId));
                    }
                }

                if (priceEnquiryDetailToSetProductionChanged)
                {
                    foreach (var pedId in nestingStockManager.PriceEnquiryDetailToSetProductionChangedList)
                    {
                        var row = priceEnquiryDetailTable.FindPrimaryKey(pedId);
                        if (row != null)
                            row.PEND_PRD = (int)ProductionChange.Changed;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider,
                                string.Format(lm.Erp.Data.Production.lmErr_PriceEndquiryDetailNotFoundForUpdate, pedId));
                    }
                }

                if (priceEnquiryDetailToSetProductionDeleted)
                {
                    foreach (var pedId in nestingStockManager.PriceEnquiryDetailToSetProductionDeletedList)
                    {
                        var row = priceEnquiryDetailTable.FindPrimaryKey(pedId);
                        if (row != null)
                            row.PEND_PRD = (int)ProductionChange.Deleted;
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider,
                                string.Format(lm.Erp.Data.Production.lmErr_PriceEndquiryDetailNotFoundForUpdate, pedId));
                    }
                }

                // Runs after the changed and deleted loops. An id also listed there ends with the
                // item's own ProductionChange, and its PUD_ID is set to the item's purchase
                // request detail id.
                if (priceEnquiryDetailToUpdate)
                {
                    foreach (var item in nestingStockManager.PriceEnquiryDetailToUpdateList)
                    {
                        var row = priceEnquiryDetailTable.FindPrimaryKey(item.Id);
                        if (row != null)
                        {
                            row.PEND_PRD = (int)item.ProductionChange;
                            row.PUD_ID = item.PurchaseRequestDetailId;
                        }
                        else
                            throw new LogicException(ErrorCode.InvalidArguments, lm.Comum.lmErrDataProvider,
                                string.Format(lm.Erp.Data.Production.lmErr_PriceEndquiryDetailNotFoundForUpdate, item.Id));
                    }
                }

                // One save for everything collected above. The return skips the standalone delete
                // below, which the batch already covers.
                spDatabase.Save();
                return;
            }

            // Reached only when the manager asked for nothing except order detail project
            // deletion, so the rows are deleted directly without a batch.
            if (orderDetailProjectToDeleteList)
            {
                var orderDetProjectIds = nestingStockManager.OrderDetailProjectToDeleteList;
                OrderDetailProject_Factory.DeleteByOrderDetProjectIds(orderDetProjectIds, Connection);
            }
        }
        #endregion nestingStocks

        #region platesOffcut
        /// <summary>
        /// Plate offcuts linked to the given bar, mapped to a PlateOffcutList.
        /// </summary>
        public PlateOffcutList GetPlateOffcutsForBarId(int barId)
        {
            return PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(PlateOffcut_Factory.GetForBarId(barId, Connection));
        }

        /// <summary>
        /// Lowers both PLO_QTY and PLO_USED_QTY by one, reading each through ToInt32(0). The row is
        /// deleted when both reach zero and saved otherwise. An unknown id does nothing. Examples:
        /// quantity 1 and used 1 become 0 and 0, so the row is deleted. Quantity 3 and used 2
        /// become 2 and 1, and the row is saved.
        /// </summary>
        public void DecrementPlateOffcutQuantities(int plateOffcutId)
        {
            var plateOffcutTable = PlateOffcut_Factory.GetByIds(new HashSet<int>
            {
                plateOffcutId
            }, Connection);
            var plate = plateOffcutTable.FindPrimaryKey(plateOffcutId);

            if (plate != null)
            {
                plate.PLO_QTY = plate.PLO_QTY.ToInt32(0) - 1;

                plate.PLO_USED_QTY = plate.PLO_USED_QTY.ToInt32(0) - 1;

                if (plate.PLO_QTY.ToInt32(0) == 0 && plate.PLO_USED_QTY.ToInt32(0) == 0)
                {
                    // MUST delete the row so change if necessary
                    plate.DataRow.Delete();
                    // The deleted row is saved at once. The return skips the PendingChanges check
                    // that would otherwise run.
                    PlateOffcut_Factory.Save(plateOffcutTable, Connection);
                    return;
                }

                if (plateOffcutTable.PendingChanges)
                    PlateOffcut_Factory.Save(plateOffcutTable, Connection);
            }
        }

        /// <summary>
        /// The factory takes treatmentId before storageId and locationId, so the argument order
        /// here differs from this method's own parameter order.
        /// </summary>
        public PlateOffcutList GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId)
        {
            return PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(PlateOffcut_Factory.GetAvailablePlateOffcuts(dateTime, profileId, materialId, treatmentId, storageId, locationId, length, width, Connection));
        }

        /// <summary>
        /// An empty id set returns an empty list without querying. A null set throws when Count is
        /// read.
        /// </summary>
        public List<Jalvavel.Logic.Objects.Nesting.PlateOffcut> GetPlateOffcutsByIds(HashSet<int> ploIds)
        {
            var availablePlateOffcuts = new List<Jalvavel.Logic.Objects.Nesting.PlateOffcut>();
            if (ploIds.Count > 0)
                availablePlateOffcuts = PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(
                    PlateOffcut_Factory.GetByIds(
                        ploIds, Connection)).ToList();
            return availablePlateOffcuts;
        }

        /// <summary>
        /// Searches offcuts by company, profile, material, treatment and the given length and
        /// width. The matching rule is in the factory.
        /// </summary>
        public PlateOffcutList GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width)
        {
            return PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(PlateOffcut_Factory.GetPlateOffcuts(companyId, profileId, materialId, treatmentId, length, width, Connection));
        }

        /// <summary>
        /// Looks up one offcut row by company and name and maps it to an IPlateOffcut.
        /// </summary>
        public IPlateOffcut GetPlateOffcutByName(int cpyId, string name)
        {
            return PlateOffcutMapper.PlateOffcutRowToPlateOffcut(PlateOffcut_Factory.GetByPlateOffcutName(cpyId, name, Connection));
        }

        /// <summary>
        /// A null, zero or negative id returns null, because a lifted comparison with null is
        /// false. Otherwise the method returns the weight of the first offcut found for the id, or
        /// null when none exists.
        /// </summary>
        public double? GetPlateOffcutWeight(int? idPlateOffcut)
        {
            if (idPlateOffcut > 0)
            {
                var plateOffcutsByIds = this.GetPlateOffcutsByIds(new HashSet<int> { idPlateOffcut.Value });
                var plateOffcut = plateOffcutsByIds?.FirstOrDefault();
                
                if (plateOffcut != null)
                    return plateOffcut.Weight;
            }

            return null;
        }

        /// <summary>
        /// The as cast yields null when the mapper returns something other than a PlateOffcutList.
        /// Any null result is replaced by an empty list, so callers always receive a list.
        /// </summary>
        public List<IPlateOffcut> GetPlateOffcutByNames(int cpyId, HashSet<string> names)
        {
            var plateOffcutList = PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(
                PlateOffcut_Factory.GetByPlateOffcutNames(cpyId, names, Connection)) as PlateOffcutList;
            var plateOffcuts = plateOffcutList?.ToList<IPlateOffcut>();
            if (plateOffcuts == null)
                plateOffcuts = new List<IPlateOffcut>();
            return plateOffcuts;
        }

        /// <summary>
        /// Same load, overlay, save and commit pattern as UpdateNestingStocks, applied to plate
        /// offcuts, with nothing returned. An empty list opens no transaction. A missing table or
        /// an id with no row throws ArgumentNullException before Commit.
        /// </summary>
        public void UpdatePlateOffcuts(List<IPlateOffcut> plateOffcuts)
        {
            if (plateOffcuts == null)
                throw new ArgumentNullException(nameof(plateOffcuts));

            try
            {
                if (plateOffcuts.Any())
                {
                    using (var dtm = new DbTransactionManager(Connection))
                    {
                        var plateOffcutTable =
                            PlateOffcut_Factory.GetByIds(plateOffcuts.Select(plo => plo.Id).ToHashSet(), Connection);
                        if (plateOffcutTable == null || !plateOffcutTable.Any())
                            throw new ArgumentNullException(nameof(plateOffcutTable));

                        foreach (var plo in plateOffcuts)
                        {
                            var plateOffcutRow = plateOffcutTable.FindPrimaryKey(plo.Id);
                            if (plateOffcutRow != null)
                                PlateOffcutMapper.PlateOffcutToPlateOffcutRow(plo, plateOffcutRow);
                            else
                                throw new ArgumentNullException(nameof(plateOffcutRow));
                        }

                        if (plateOffcutTable.PendingChanges)
                        {
                            PlateOffcut_Factory.Save(plateOffcutTable, Connection);
                            PlateOffcutMapper.PlateOffcutTableToPlateOffcutsList(plateOffcutTable);
                        }

                        dtm.Commit();
                    }
                }
            }
            catch (SP_SQLDatabaseException e)
            {
                // Maps SQL Server unique key violations (2627) to DatabaseUniqueKeyViolation.
                // Other errors propagate unchanged.
                if (e.BaseException != null && e.BaseException is SqlException ex)
                    switch (ex.Number)
                    {
                        case 2627:
                            throw new LogicException(ErrorCode.DatabaseUniqueKeyViolation, e.Message, e.MessageDetail, ex);
                    }
                throw;
            }
        }
        #endregion platesOffcut

        #region nestingBar
        /// <summary>
        /// Each call takes a fresh empty table, adds one row built from nestingBar, and saves it
        /// immediately. No transaction is opened here.
        /// </summary>
        public void CreateNestingBar(INestBar nestingBar)
        {
            if (nestingBar == null)
                throw new ArgumentNullException(nameof(nestingBar));

            var nestingBarTable = NestBar_Factory.GetEmptyTable(Connection);

            var row = NestBarMapper.NestBarToNewNestBarRow(nestingBar, nestingBarTable);
            nestingBarTable.NewRow(row);
            NestBar_Factory.Save(nestingBarTable, Connection);

            NestBarMapper.NestBarRowToNestBar(row);
        }

        /// <summary>
        /// Copying nestingIds into a HashSet collapses duplicates. A null sequence makes the
        /// HashSet constructor throw ArgumentNullException.
        /// </summary>
        public List<INestBar> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject)
        {
            return NestBarMapper.NestBarTableToNestBarsList(NestBar_Factory.GetByNesIds(new HashSet<int>(nestingIds), withProject, Connection));
        }

        /// <summary>
        /// Same overlay-and-save pattern as the other update methods. Ids are deduplicated through
        /// a HashSet and then passed as an array, which is the form GetByIdList takes.
        /// </summary>
        public void UpdateNestingBars(List<INestBar> nestbars)
        {
            if (nestbars == null)
                throw new ArgumentNullException(nameof(nestbars));

            try
            {
                if (nestbars.Any())
                {
                    using (var dtm = new DbTransactionManager(Connection))
                    {
                        var nestingBarTable =
                            NestBar_Factory.GetByIdList(
                                new HashSet<int>(nestbars.Select(bar => bar.Id)).ToArray(), Connection);
                        if (nestingBarTable == null || !nestingBarTable.Any())
                            throw new ArgumentNullException(nameof(nestingBarTable));

                        foreach (var bar in nestbars)
                        {
                            var nestingBarRow = nestingBarTable.FindPrimaryKey(bar.Id);
                            if (nestingBarRow != null)
                                NestBarMapper.NestBarToNestBarRow(bar, nestingBarRow);
                            else
                                throw new ArgumentNullException(nameof(nestingBarRow));
                        }

                        if (nestingBarTable.PendingChanges)
                        {
                            NestBar_Factory.Save(nestingBarTable, Connection);
                            NestBarMapper.NestBarTableToNestBarsList(nestingBarTable);
                        }

                        dtm.Commit();
                    }
                }
            }
            catch (SP_SQLDatabaseException e)
            {
                if (e.BaseException != null && e.BaseException is SqlException ex)
                    switch (ex.Number)
                    {
                        case 2627:
                            throw new LogicException(ErrorCode.DatabaseUniqueKeyViolation, e.Message, e.MessageDetail, ex);
                    }
                throw;
            }
        }

        /// <summary>
        /// Sets the same recalculation flag on the bars tied to the given nesting stock ids, inside
        /// a transaction that commits only if the factory call succeeds.
        /// </summary>
        public void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, NestingBarNeedRecalc barNeedRecalc)
        {
            using (var dtm = new DbTransactionManager(Connection))
            {
                NestBar_Factory.SetBarNeedRecalcForNeststk(nstIds, barNeedRecalc, Connection);

                dtm.Commit();
            }
        }
        #endregion nestingBar

        #region nestingItems
        /// <summary>
        /// Inserts the items as new rows. The items table and a command from
        /// GetCommandForAcceptOrderModificationForNesting for nestingIds are then added to an
        /// SP_Database bound to the same DbTransactionManager. Both are written by spDatabase.Save
        /// before Commit, inside the using block. nestingItems must not be null. nestingIds is not
        /// checked here.
        /// </summary>
        public void CreateNestingItems(List<INestItem> nestingItems, List<int> nestingIds)
        {
            if (nestingItems == null)
                throw new ArgumentNullException(nameof(nestingItems));

            using (var dtm = new DbTransactionManager(Connection))
            {
                var spDatabase = new SP_Database(dtm) { UseListConnectionsForDbcExec = true };
                var nestingItemsTable = NestItem_Factory.GetEmptyTable(Connection);
                foreach (var nestingItem in nestingItems)
                {
                    var row = NestItemMapper.NestItemToNewNestItemRow(nestingItem, nestingItemsTable);
                    nestingItemsTable.NewRow(row);
                }

                NestItem_Factory.Save(nestingItemsTable, Connection);

                spDatabase.Add(nestingItemsTable);

                // The command is added to dbcExecAfterLastTable, so it runs as part of
                // spDatabase.Save along with the table.
                var updateOrderModificationCommand = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(nestingIds, Connection);
                spDatabase.dbcExecAfterLastTable.Add(updateOrderModificationCommand);

                spDatabase.Save();

                dtm.Commit();

                foreach (var row in nestingItemsTable)
                    NestItemMapper.NestItemRowToNestItem(row);
            }
        }

        /// <summary>
        /// barIds are copied into a HashSet, so duplicate ids are queried once.
        /// </summary>
        public List<INestItem> GetNestingItemsByBarIds(IEnumerable<int> barIds)
        {
            return NestItemMapper.NestItemTableToNestItemsList(NestItem_Factory.GetByBarIds(new HashSet<int>(barIds), Connection));
        }

        /// <summary>
        /// Builds a map from NED_ID to the pair (GEN_ID_ENP, GEN_ID_ENC). Rows without a NED_ID are
        /// skipped, and a null or non-positive GEN value becomes 0. For example, a row with NED_ID
        /// 12, GEN_ID_ENP null and GEN_ID_ENC 5 gives 12 -&gt; (0, 5). A null or empty table
        /// returns an empty dictionary.
        /// </summary>
        public Dictionary<int, (int, int)> GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList)
        {
            var dicGenid = new Dictionary<int, (int, int)>();
            var nestingMeterTable = Nestdet_Factory.GetProjectContractForCutPartByNedIds(mefIdList, Connection);
            if (nestingMeterTable != null)
            {
                if (nestingMeterTable.Rows?.Count > 0)
                    foreach (System.Data.DataRow dr in nestingMeterTable.Rows)
                    {
                        var ned_id = dr["NED_ID"].ToInt32Nullable();
                        if (ned_id != null)
                        {
                            int genIdEnp = 0, genIdEnc = 0;
                            var genidEnpNullable = dr["GEN_ID_ENP"].ToInt32Nullable();
                            if (genidEnpNullable != null && genidEnpNullable > 0)
                                genIdEnp = (int)genidEnpNullable;

                            var genIdEncNullable = dr["GEN_ID_ENC"].ToInt32Nullable();
                            if (genIdEncNullable != null && genIdEncNullable > 0)
                                genIdEnc = (int)genIdEncNullable;
                            // Dictionary.Add throws ArgumentException if two rows carry the same
                            // NED_ID.
                            dicGenid.Add((int)ned_id, (genIdEnp, genIdEnc));
                        }
                    }
            }
            return dicGenid;
        }
        #endregion nestingItems

        #endregion public methods
    }
}

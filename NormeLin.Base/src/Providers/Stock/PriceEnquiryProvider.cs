/*
 * Reads and saves price enquiries, their suppliers and detail lines, stock articles, purchase
 * request data and price responses. Every method works on the Connection inherited from
 * ProviderBase and hands the real query work to the table factories. Mapper extension methods turn
 * the returned tables into interface objects. ManagePriceEnquiries is the main path: it loads or
 * creates the tables a manager object needs, records the links between them and queues delete
 * commands. It then writes the changes into rows, saves everything once and copies the new
 * identities back onto the objects. Non-positive ids stand for records created in the same batch
 * and are resolved through the manager's keyed create lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using ZalneBex.Enums.Stock;
using NormeLin.Base.Providers.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Implements IPriceEnquiryProvider on top of ProviderBase. It holds no state of its own
    /// besides what the base class provides.
    /// </summary>
    public class PriceEnquiryProvider : ProviderBase, IPriceEnquiryProvider
    {
        public PriceEnquiryProvider(IDbParams dbParams) : base(dbParams) { }
        /// <summary>
        /// Every filter argument goes to the factory query unchanged, together with the shared
        /// connection, and the result table is mapped to a list. How the -1 and None defaults
        /// narrow the query is up to the factory.
        /// </summary>
        public List<IPriceEnquiry> GetPriceEnquiries(int companyId = -1, 
                                                     int contractId = -1, 
                                                     int projectId = -1, 
                                                     PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.None, 
                                                     PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.None, 
                                                     PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetPriceEnquiries(companyId, contractId, projectId, priceEnquiryStatusFilter, priceEnquiryProductionChangeFilter, priceEnquiryExpandMode, Connection).PriceEnquiryTableToPriceEnquiryList();
        }
        /// <summary>
        /// Passes the company and date straight to the factory and returns the number string it
        /// produces.
        /// </summary>
        public string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetPriceEnquiryAutoNumber(cpyId, priceEnquiryDate, Connection);
        }
        /// <summary>
        /// The expand mode goes to the factory as is and decides how much related data the query
        /// loads. The id set is used as given.
        /// </summary>
        public List<IPriceEnquiry> GetPriceEnquiriesByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetByIds(penIds, priceEnquiryExpandMode, Connection).PriceEnquiryTableToPriceEnquiryList();
        }
        public List<IPriceEnquiry> GetPriceEnquiryByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetByPriceEnquiryDetailIds(pendIds, priceEnquiryExpandMode, Connection).PriceEnquiryTableToPriceEnquiryList();
        }
        public List<IPriceEnquiry> GetPriceEnquiryByPurchaseRequestDetailIds(HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetByPurchaseRequestDetailIds(pudIds, priceEnquiryExpandMode, Connection).PriceEnquiryTableToPriceEnquiryList();
        }
        /// <summary>
        /// The null-conditional turns a null table into a null row, and FirstOrDefault gives null
        /// for an empty table. If several rows share the number, only the first is mapped. The row,
        /// null or not, goes to the mapper extension, so what a caller receives for no match
        /// depends on that mapper.
        /// </summary>
        public IPriceEnquiry GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode)
        {
            return (PriceEnquiry.PriceEnquiry_Factory.GetByNumber(cpyId, number, priceEnquiryExpandMode, Connection)?.FirstOrDefault()).PriceEnquiryRowToPriceEnquiry();
        }

        /// <summary>
        /// Returns whatever enquiry rows the factory's link query yields for the given ids, mapped
        /// the same way as the other list getters.
        /// </summary>
        public List<IPriceEnquiry> GetPriceEnquiryLinks(HashSet<int> penIds)
        {
            return PriceEnquiry.PriceEnquiry_Factory.GetPriceEnquiryLinks(penIds, Connection).PriceEnquiryTableToPriceEnquiryList();
        }

        /// <summary>
        /// Applies one manager's whole change set. Any create, update or supplier save sends the
        /// work through a single SP_Database batch, which also carries the deletions. When only
        /// deletions are requested, they run directly inside a transaction instead. A manager with
        /// nothing to do leaves the method without touching the database.
        /// </summary>
        public void ManagePriceEnquiries(IPriceEnquiryManager priceEnquiryManager)
        {
            // The tables are declared up front because the same instances are filled in the load
            // phase and changed later in the apply phase. Any table whose list is empty stays
            // null.
            PriceEnquiry.PriceEnquiry_Table priceEnquiryTable = null;

            PriceEnquirySupplier.PriceEnquirySupplier_Table priceEnquirySupplierTable = null;

            PriceEnquiryDetail.PriceEnquiryDetail_Table priceEnquiryDetailTable = null;

            StockArticle.StockArticle_Table stockArticleTable = null;

            PurchaseRequestDetail.PurchaseRequestDetail_Table purchaseRequestDetailTable = null;

            PurchaseRequest.PurchaseRequest_Table purchaseRequestTable = null;

            PurchaseRequestStatus.PurchaseRequestStatus_Table purchaseRequestStatusTable = null;

            if ((priceEnquiryManager == null))
                throw new ArgumentNullException("priceEnquiryManager");

            // Suppliers are saved only when the flag is set and the supplier dictionary has at
            // least one entry.
            bool saveSuppliers = priceEnquiryManager.SaveSupplier && priceEnquiryManager.PriceEnquirySuppliers?.Any() == true;

            // True when there is nothing to create or update for enquiries, suppliers or detail
            // lines. Purchase request, status and stock article lists are not checked here, so on
            // their own they do not open the batch branch.
            bool noUpdateStockInfo = priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() != true &&
                                     priceEnquiryManager.PriceEnquiryToUpdateKeyList?.Any() != true &&
                                     !saveSuppliers &&
                                     priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() != true &&
                                     priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList?.Any() != true;

            // True when none of the three delete lists holds anything. It is consulted only when
            // there is nothing to create or update.
            bool noDelete = priceEnquiryManager.PriceEnquiryToDeleteList?.Any() != true &&
                            priceEnquiryManager.PriceEnquiryDetailToDeleteList?.Any() != true &&
                            priceEnquiryManager.PurchaseRequestDetailIdToDelete?.Any() != true;

            // Load phase: every table that will be written is fetched or created empty and
            // registered with the batch before any row is touched.
            if (noUpdateStockInfo == false)
            {
                SP_Database globalSpDatabase = new SP_Database() { UseListConnectionsForDbcExec = true };

                // The update list takes precedence. If both lists are filled, the table is loaded
                // by the update ids and the new enquiries are appended to that same table. It is
                // created empty only when there are creates alone.
                if ((priceEnquiryManager.PriceEnquiryToUpdateKeyList?.Any() == true))
                {
                    priceEnquiryTable = PriceEnquiry.PriceEnquiry_Factory.GetByIds(priceEnquiryManager.PriceEnquiryToUpdateKeyList.GetKeys(), PriceEnquiryExpandMode.None, Connection);
                    globalSpDatabase.Add(priceEnquiryTable);
                }
                else if (priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() == true)
                {
                    priceEnquiryTable = PriceEnquiry.PriceEnquiry_Factory.GetEmptyTable(Connection);
                    globalSpDatabase.Add(priceEnquiryTable);
                }

                if (saveSuppliers)
                {
                    // Positive keys are existing enquiries whose supplier rows must be loaded.
                    // Keys of zero or less belong to enquiries created in this batch and have no
                    // rows yet, so a dictionary with only such keys gets an empty table.
                    HashSet<int> priceEnquiryIds = priceEnquiryManager.PriceEnquirySuppliers.Keys.Where(id => id > 0).ToHashSet();
                    if (priceEnquiryIds != null && priceEnquiryIds.Any())
                        priceEnquirySupplierTable = PriceEnquirySupplier.PriceEnquirySupplier_Factory.GetByPenIds(priceEnquiryIds, false, Connection);
                    else
                        priceEnquirySupplierTable = PriceEnquirySupplier.PriceEnquirySupplier_Factory.GetEmptyTable(Connection);

                    globalSpDatabase.Add(priceEnquirySupplierTable);

                    // The PEN_ID relation between supplier and enquiry rows is registered only
                    // when enquiries are being created in this batch.
                    if (priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() == true)
                        globalSpDatabase.AddDependency(priceEnquirySupplierTable, new string[] { "PEN_ID" }, priceEnquiryTable, new string[] { "PEN_ID" });
                }

                if (priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList?.Any() == true ||
                    priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() == true)
                {
                    // The same precedence applies as for enquiries: update ids are loaded when
                    // present, otherwise an empty table is created for new lines only.
                    if (priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList?.Any() == true)
                        priceEnquiryDetailTable = PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetByIds(priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList.GetKeys(), Connection);
                    else if (priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() == true)
                        priceEnquiryDetailTable = PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetEmptyTable(Connection);

                    globalSpDatabase.Add(priceEnquiryDetailTable);

                    // priceEnquiryTable is non-null exactly when one of these two lists is
                    // non-empty, so the dependency is registered only when that table exists.
                    if (priceEnquiryManager.PriceEnquiryToUpdateKeyList?.Any() == true || priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() == true)
                        globalSpDatabase.AddDependency(priceEnquiryDetailTable, new string[] { "PEN_ID" }, priceEnquiryTable, new string[] { "PEN_ID" });

                    if (priceEnquiryManager.StockArticleToCreateKeyList?.Any() == true)
                    {
                        // The detail table doubles as the source of article ids. A freshly created
                        // empty detail table contributes none, so only UsedStockArticleIdList can
                        // fill the set.
                        HashSet<int> staIds = priceEnquiryDetailTable.Select(inv => inv.STA_ID.ToInt32()).ToHashSet();

                        if (priceEnquiryManager.UsedStockArticleIdList?.Any() == true)
                            staIds.UnionWith(priceEnquiryManager.UsedStockArticleIdList);

                        // The article table holds the existing articles the details point at and
                        // also receives the new article rows further down. With no ids to look up,
                        // it starts empty.
                        if (staIds != null && staIds.Any())
                            stockArticleTable = StockArticle.StockArticle_Factory.GetByIds(staIds, Connection);
                        else
                            stockArticleTable = StockArticle.StockArticle_Factory.GetEmptyTable(Connection);

                        globalSpDatabase.Add(stockArticleTable);
                        globalSpDatabase.AddDependency(priceEnquiryDetailTable, new string[] { "STA_ID" }, stockArticleTable, new string[] { "STA_ID" });
                    }
                }
                if ((priceEnquiryManager.PurchaseRequestDetailToUpdateList?.Any() == true))
                {
                    purchaseRequestDetailTable = PurchaseRequestDetail.PurchaseRequestDetail_Factory.GetByIds(priceEnquiryManager.PurchaseRequestDetailToUpdateList.Select(pud => pud.Id).ToHashSet(), false, Connection);
                    globalSpDatabase.Add(purchaseRequestDetailTable);
                }
                if ((priceEnquiryManager.PurchaseRequestToUpdateList?.Any() == true))
                {
                    purchaseRequestTable = PurchaseRequest.PurchaseRequest_Factory.GetByIds(priceEnquiryManager.PurchaseRequestToUpdateList.Select(pur => pur.Id).ToHashSet(), Connection);
                    globalSpDatabase.Add(purchaseRequestTable);
                }
                if ((priceEnquiryManager.PurchaseRequestStatusToCreateList?.Any() == true))
                {
                    purchaseRequestStatusTable = PurchaseRequestStatus.PurchaseRequestStatus_Factory.GetEmptyTable(Connection);
                    globalSpDatabase.Add(purchaseRequestStatusTable);
                }

                // Delete commands are queued in the order detail lines, enquiries, purchase
                // request details, which matches the delete-only branch below. The batch's own
                // collection executes them.
                if ((priceEnquiryManager.PriceEnquiryDetailToDeleteList?.Any() == true))
                    globalSpDatabase.dbcExecBeforeFirstTable.Add(PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetDeleteByIdsCommand(priceEnquiryManager.PriceEnquiryDetailToDeleteList, Connection));

                if ((priceEnquiryManager.PriceEnquiryToDeleteList?.Any() == true))
                    globalSpDatabase.dbcExecBeforeFirstTable.Add(PriceEnquiry.PriceEnquiry_Factory.GetDeleteByIdsCommand(priceEnquiryManager.PriceEnquiryToDeleteList, Connection));

                if ((priceEnquiryManager.PurchaseRequestDetailIdToDelete?.Any() == true))
                    globalSpDatabase.dbcExecBeforeFirstTable.Add(PurchaseRequestDetail.PurchaseRequestDetail_Factory.GetDeleteByIdsCommand(priceEnquiryManager.PurchaseRequestDetailIdToDelete, Connection));

                // Apply phase, updates first. Each enquiry must be in the loaded table. A missing
                // id throws a LogicException before Save is reached.
                if (priceEnquiryManager.PriceEnquiryToUpdateKeyList?.Any() == true)
                {
                    foreach (IPriceEnquirySave penToSave in priceEnquiryManager.PriceEnquiryToUpdateKeyList)
                    {
                        PriceEnquiry.PriceEnquiry_Row penRow = priceEnquiryTable.FindPrimaryKey(penToSave.Id);

                        if ((penRow != null))
                            penToSave.ToRow(penRow);
                        else
                            throw new LogicException(ErrorCode.DatabaseUpdateRow, ED.Res.CannotFindRecord, String.Format(ED.Res.CannotFindPriceEnquiryIdInTable, penToSave.Id));
                    }
                }

                if ((priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() == true))
                {
                    foreach (IPriceEnquirySave pen in priceEnquiryManager.PriceEnquiryToCreateKeyList)
                    {
                        // The new row takes its values from the object and is added to the table.
                        // Its PEN_ID is copied onto the object right away, so detail lines and
                        // suppliers later in this method can look it up.
                        PriceEnquiry.PriceEnquiry_Row newPenRow = pen.ToNewRow(priceEnquiryTable);
                        priceEnquiryTable.NewRow(newPenRow);
                        pen.Id = newPenRow.PEN_ID.ToInt32();
                    }
                }


                if (saveSuppliers)
                {
                    // Each value pairs the suppliers to insert or update with the supplier ids to
                    // remove for that enquiry key.
                    foreach (KeyValuePair<int, (List<IPriceEnquirySupplier>, HashSet<int>)> item in priceEnquiryManager.PriceEnquirySuppliers)
                    {
                        int priceEnquiryId = item.Key;
                        // A key of zero or less is an index into the create list. For example, key
                        // -1 maps to the enquiry created under -1, whose Id was set a few lines
                        // above.
                        if ((priceEnquiryId <= 0))
                            priceEnquiryId = priceEnquiryManager.PriceEnquiryToCreateKeyList[item.Key].Id;

                        List<IPriceEnquirySupplier> suppliersToSave = item.Value.Item1;
                        HashSet<int> supplierIdsToDelete = item.Value.Item2;

                        // The matches are copied to a list before removing them, because removing
                        // rows while enumerating the table would change it mid-iteration.
                        var existingSuppliersToDelete = priceEnquirySupplierTable.Where(row => row.PEN_ID.ToInt32() == priceEnquiryId && supplierIdsToDelete.Contains(row.SUP_ID.ToInt32())).ToList();
                        foreach(var spsToDelete in existingSuppliersToDelete)
                        {
                            priceEnquirySupplierTable.Remove(spsToDelete);
                        }

                        foreach (IPriceEnquirySupplier supplierToSave in suppliersToSave)
                        {
                            supplierToSave.PriceEnquiryId = priceEnquiryId;
                            // Supplier rows are matched on the pair PEN_ID and SUP_ID. A supplier
                            // listed both for deletion and for saving is first removed above and
                            // then finds no row here, so it is written again as a new row.
                            var supplierRow = priceEnquirySupplierTable.FirstOrDefault(existingRow => existingRow.PEN_ID.ToInt32() == priceEnquiryId && existingRow.SUP_ID.ToInt32() == supplierToSave.SupplierId);

                            if ((supplierRow == null))
                            {
                                supplierRow = supplierToSave.ToNewRow(priceEnquirySupplierTable);
                                priceEnquirySupplierTable.NewRow(supplierRow);
                            }
                            else
                            {
                                supplierToSave.ToRow(supplierRow);
                            }
                        }
                    }
                }

                if ((priceEnquiryManager.StockArticleToCreateKeyList?.Any() == true))
                {
                    // New articles are added before any detail is processed. Detail lines with a
                    // negative StockArticleId read the Id assigned here.
                    foreach (IStockArticle staToSave in priceEnquiryManager.StockArticleToCreateKeyList)
                    {
                        StockArticle.StockArticle_Row newStockArticleRow = staToSave.ToNewRow(stockArticleTable);
                        stockArticleTable.NewRow(newStockArticleRow);
                        staToSave.Id = newStockArticleRow.STA_ID.ToInt32();
                    }
                }

                if ((priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList?.Any() == true))
                {
                    foreach (IPriceEnquiryDetailSave pend in priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList)
                    {
                        // A negative article id is a key into the article create list. For
                        // example, -2 is replaced by StockArticleToCreateKeyList[-2].Id.
                        if (pend.StockArticleId < 0) //created stockArticle
                            pend.StockArticleId = priceEnquiryManager.StockArticleToCreateKeyList[pend.StockArticleId].Id;


                        // Each updated detail line must be in the table loaded by the update ids;
                        // otherwise a LogicException stops the method.
                        var existingPriceEnquiryDetailRow = priceEnquiryDetailTable.FindPrimaryKey(pend.Id);

                        if ((existingPriceEnquiryDetailRow != null))
                            pend.ToRow(existingPriceEnquiryDetailRow);
                        else
                            throw new LogicException(ErrorCode.DatabaseUpdateRow, ED.Res.CannotFindRecord, String.Format(ED.Res.CannotFindPriceEnquiryDetailInTable, pend.Id));
                    }
                }

                if ((priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() == true))
                {
                    foreach (IPriceEnquiryDetailSave pend in priceEnquiryManager.PriceEnquiryDetailToCreateList)
                    {
                        // Enquiry ids of zero or less are treated as new, while article ids count
                        // as new only when below zero. A detail with StockArticleId 0 therefore
                        // keeps 0.
                        if (pend.PriceEnquiryId <= 0)// new priceEnquiry
                            pend.PriceEnquiryId = priceEnquiryManager.PriceEnquiryToCreateKeyList[pend.PriceEnquiryId].Id;

                        if (pend.StockArticleId < 0)// new stockArticle
                            pend.StockArticleId = priceEnquiryManager.StockArticleToCreateKeyList[pend.StockArticleId].Id;

                        PriceEnquiryDetail.PriceEnquiryDetail_Row newPriceEnquiryDetailRow = pend.ToNewRow(priceEnquiryDetailTable);
                        priceEnquiryDetailTable.NewRow(newPriceEnquiryDetailRow);
                        // The key from the new row is copied back, like the enquiry and article
                        // ids above, and is final only after the sync that follows Save.
                        pend.Id = newPriceEnquiryDetailRow.PEND_ID.ToInt32();
                    }
                }

                if ((priceEnquiryManager.PurchaseRequestDetailToUpdateList?.Any() == true))
                {
                    foreach (IPurchaseRequestDetailSave pud in priceEnquiryManager.PurchaseRequestDetailToUpdateList)
                    {
                        // Purchase request details, purchase requests and status rows follow the
                        // same pattern. Updates must find their loaded row or throw a
                        // LogicException; statuses are only appended.
                        PurchaseRequestDetail.PurchaseRequestDetail_Row purchaseRequestDetailRow = purchaseRequestDetailTable.FindPrimaryKey(pud.Id);

                        if ((purchaseRequestDetailRow != null))
                            pud.ToRow(purchaseRequestDetailRow);
                        else
                            throw new LogicException(ErrorCode.DatabaseUpdateRow, ED.Res.CannotFindRecord, String.Format(ED.Res.CannotFindPurchaseRequestDetailIdInTable, pud.Id));
                    }
                }

                if ((priceEnquiryManager.PurchaseRequestToUpdateList?.Any() == true))
                {
                    foreach (IPurchaseRequestSave pur in priceEnquiryManager.PurchaseRequestToUpdateList)
                    {
                        PurchaseRequest.PurchaseRequest_Row purchaseRequestRow = purchaseRequestTable.FindPrimaryKey(pur.Id);

                        if ((purchaseRequestRow != null))
                            pur.ToRow(purchaseRequestRow);
                        else
                            throw new LogicException(ErrorCode.DatabaseUpdateRow, ED.Res.CannotFindRecord, String.Format(ED.Res.CannotFindPurchaseRequestIdInTable, pur.Id));
                    }
                }

                if ((priceEnquiryManager.PurchaseRequestStatusToCreateList?.Any() == true))
                {
                    foreach (IPurchaseRequestStatusSave purs in priceEnquiryManager.PurchaseRequestStatusToCreateList)
                    {
                        PurchaseRequestStatus.PurchaseRequestStatus_Row newPurchaseRequestStatusRow = purs.ToNewRow(purchaseRequestStatusTable);
                        purchaseRequestStatusTable.NewRow(newPurchaseRequestStatusRow);
                    }
                }

                // One Save writes every registered table and runs the queued delete commands.
                // Before this point, only the in-memory tables have changed.
                globalSpDatabase.Save();

                if ((priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() == true))
                {
                    //sync back sql identity to poco
                    foreach (PriceEnquiry.PriceEnquiry_Row row in priceEnquiryTable)
                    {
                        // Only rows built from save objects whose Id is still zero or less are
                        // touched. Rows loaded from the database, and objects that already carry a
                        // positive id, keep their values.
                        if (row.LogicObject is IPriceEnquirySave poco && poco.Id <= 0)
                            poco.Id = row.PEN_ID.ToInt32();
                    }
                }

                if ((priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() == true))
                {
                    //sync back sql identity to poco
                    foreach (PriceEnquiryDetail.PriceEnquiryDetail_Row row in priceEnquiryDetailTable)
                    {
                        // Besides its own key, a new detail line also gets PEN_ID and STA_ID from
                        // the saved row, because either may have been a temporary value for a new
                        // enquiry or article.
                        if (row.LogicObject is IPriceEnquiryDetailSave pocoPriceEnquiryDetail && pocoPriceEnquiryDetail.Id <= 0)
                        {
                            pocoPriceEnquiryDetail.Id = row.PEND_ID.ToInt32();
                            pocoPriceEnquiryDetail.PriceEnquiryId = row.PEN_ID.ToInt32();
                            pocoPriceEnquiryDetail.StockArticleId = row.STA_ID.ToInt32();
                        }
                    }
                }
            }
            else if (noDelete == false)
            {
                // Delete-only path: the three deletes run directly in a transaction, in the same
                // order as the queued commands. An exception skips Commit.
                using (DbTransactionManager tm = new DbTransactionManager(Connection))
                {
                    if ((priceEnquiryManager.PriceEnquiryDetailToDeleteList?.Any() == true))
                        PriceEnquiryDetail.PriceEnquiryDetail_Factory.DeleteByIds(priceEnquiryManager.PriceEnquiryDetailToDeleteList, Connection);

                    if ((priceEnquiryManager.PriceEnquiryToDeleteList?.Any() == true))
                        PriceEnquiry.PriceEnquiry_Factory.DeleteByIds(priceEnquiryManager.PriceEnquiryToDeleteList, Connection);

                    if ((priceEnquiryManager.PurchaseRequestDetailIdToDelete?.Any() == true))
                        PurchaseRequestDetail.PurchaseRequestDetail_Factory.DeleteByIds(priceEnquiryManager.PurchaseRequestDetailIdToDelete, Connection);

                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Wraps the factory's count in a SimpleIndicator tagged PriceEnquiryChangedByProduction.
        /// The companyId default of -1 is passed through unchanged.
        /// </summary>
        public ISimpleIndicator GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1)
        {
            int value = PriceEnquiry.PriceEnquiry_Factory.GetPriceEnquiriesChangedByProductionIndicator(companyId, Connection);

            return new SimpleIndicator
            {
                Indicator = StockIndicator.PriceEnquiryChangedByProduction,
                Main = value
            };
        }

        /// <summary>
        /// Detail getters return the factory's table converted by the ToPoco mapper, with no
        /// filtering of their own.
        /// </summary>
        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailsByPriceEnquiryIds(HashSet<int> penIds)
        {
            return PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetByPriceEnquiryIds(penIds, Connection).ToPoco();
        }

        /// <summary>
        /// Returns the factory's integer result for the given detail ids without interpreting it.
        /// </summary>
        public int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds)
        {
            return PriceEnquiryDetail.PriceEnquiryDetail_Factory.ClearImportedPriceEnquiryDetails(pendIds, Connection);
        }

        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailByIds(HashSet<int> pendIds)
        {
            return PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetByIds(pendIds, Connection).ToPoco();
        }

        public List<IPriceEnquiryDetail> GetPriceEnquiryDetailByPurchaseRequestIds(HashSet<int> pudIds)
        {
            return PriceEnquiryDetail.PriceEnquiryDetail_Factory.GetByPurchaseRequestIds(pudIds, Connection).ToPoco();
        }

        /// <summary>
        /// The supplier queries use their own table-to-list mapper. The flag for supplier names is
        /// only forwarded.
        /// </summary>
        public List<IPriceEnquirySupplier> GetAllSuppliersForPriceEnquiry(int cpyId, int penId)
        {
            return PriceEnquirySupplier.PriceEnquirySupplier_Factory.GetAllSuppliersForPriceEnquiry(cpyId, penId, Connection).PriceEnquirySupplierTableToPriceEnquirySupplierList();
        }
        public List<IPriceEnquirySupplier> GetSuppliersForPriceEnquiries(HashSet<int> penIds, bool withSupplierName)
        {
            return PriceEnquirySupplier.PriceEnquirySupplier_Factory.GetByPenIds(penIds, withSupplierName, Connection).PriceEnquirySupplierTableToPriceEnquirySupplierList();
        }
        public List<IPriceResponse> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds)
        {
            return PriceResponse.PriceResponse_Factory.GetByPriceEnquiryDetailIds(pendIds, Connection).PriceResponseTableToPriceResponseList();
        }

        /// <summary>
        /// All responses are inserted as new rows of one empty table and saved inside a single
        /// transaction, so they are committed together. A null list is rejected before any
        /// connection work starts.
        /// </summary>
        public void CreatePriceResponses(List<IPriceResponse> priceResponse)
        {
            if ((priceResponse == null))
                throw new ArgumentNullException("priceResponse");

            try
            {
                using (DbTransactionManager tm = new DbTransactionManager(Connection))
                {
                    PriceResponse.PriceResponse_Table priceResponseTable = PriceResponse.PriceResponse_Factory.GetEmptyTable(Connection);

                    foreach (IPriceResponse pr in priceResponse)
                    {
                        PriceResponse.PriceResponse_Row newPriceResponseRow = pr.PriceResponseToNewPriceResponseRow(priceResponseTable);
                        priceResponseTable.NewRow(newPriceResponseRow);
                    }

                    PriceResponse.PriceResponse_Factory.Save(priceResponseTable, Connection);

                    priceResponseTable.PriceResponseTableToPriceResponseList();

                    tm.Commit();

                }

            }
            catch (SP_SQLDatabaseException ex)
            {
                // SQL Server reports a unique constraint violation as error 2627. That case
                // becomes a LogicException with PriceResponseAlreadyExist, keeping the
                // SqlException attached. Every other database error is thrown again.
                if ((ex.BaseException != null))
                {
                    if ((ex.BaseException is SqlException))
                    {
                        var sqlError = (SqlException)ex.BaseException;
                        //unique constraint error raise error code 2627
                        if (sqlError.Number == 2627)
                            throw new LogicException(ErrorCode.PriceResponseAlreadyExist, ex.Message, ex.MessageDetail, sqlError);
                    }
                }
                throw ex;
            }
            catch
            {
                throw;
            }

        }

        public void UpdatePriceResponses(List<IPriceResponse> priceResponse)
        {
            if ((priceResponse == null))
                throw new ArgumentNullException("priceResponse");

            try
            {
                using (DbTransactionManager tm = new DbTransactionManager(Connection))
                {
                    // The table is loaded by the ids of the given responses, and each response is
                    // written into the row with the matching PRR_ID. Two inputs with the same id
                    // write into the same row, so the later one's values are saved.
                    PriceResponse.PriceResponse_Table priceResponseTable = PriceResponse.PriceResponse_Factory.GetByIds(priceResponse.Select(prr => prr.Id).ToHashSet(), Connection);

                    foreach (IPriceResponse priceResponseToCreate in priceResponse)
                    {
                        PriceResponse.PriceResponse_Row existingPriceResponseRow = priceResponseTable.FirstOrDefault(row => row.PRR_ID.ToInt32() == priceResponseToCreate.Id);

                        priceResponseToCreate.PriceResponseToPriceResponseRow(existingPriceResponseRow);
                    }

                    PriceResponse.PriceResponse_Factory.Save(priceResponseTable, Connection);

                    priceResponseTable.PriceResponseTableToPriceResponseList();

                    tm.Commit();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the factory's integer result for the delete and runs outside any transaction of
        /// its own.
        /// </summary>
        public int DeletePriceResponseByIds(HashSet<int> pendIds)
        {
            return PriceResponse.PriceResponse_Factory.DeleteByIds(pendIds, Connection);
        }

        /// <summary>
        /// Returns the set the factory produces for the given detail ids.
        /// </summary>
        public HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds)
        {
            return PriceResponse.PriceResponse_Factory.GetHasResponsesByPriceEnquiryDetailIds(pendIds, Connection);
        }

    }
}

/*
 * Maps purchase requests, their detail lines and their status history between domain objects and
 * database tables, handing every query and save to the *_Factory classes and every conversion to
 * PurchaseRequestMapper, all over the Connection inherited from ProviderBase. Create and update
 * save the request row first, read it back to get its Id, then write the new statuses under that
 * Id and reload the stored status list, all inside one DbTransactionManager scope.
 * SavePurchaseRequestDetails reconciles a request's stored lines with a given list: it can delete
 * lines missing from the list, rewrites existing lines through a negative-number pass, and inserts
 * new lines, writing their stored ids back into the list. The read methods return null when the
 * mapper returns null, and otherwise return a new interface-typed list. Three saving paths catch
 * database errors and turn a unique-key violation into a LogicException with UNIQUE_KEY_CONFLICT.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Base.Providers.Stock
{
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Providers.Mappers.Stock;
    using NormeLin.Base.PurchaseRequest;
    using NormeLin.Base.PurchaseRequestDetail;
    using NormeLin.Base.PurchaseRequestStatus;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Objects.Exceptions;
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Stock;

    /// <summary>
    /// Declares no fields of its own. Create, Update, Delete and Renumber open a
    /// DbTransactionManager; SavePurchaseRequestDetails and ManagePurchaseRequest batch their
    /// writes through SP_Database instead.
    /// </summary>
    public class PurchaseRequestProvider : ProviderBase, IPurchaseRequestProvider
    {
        /// <summary>
        /// dbParams goes to ProviderBase unchanged; every method here reaches the database only
        /// through the inherited Connection.
        /// </summary>
        public PurchaseRequestProvider(IDbParams dbParams)
            : base(dbParams)
        {
        }

        /// <summary>
        /// Inserts one request row, then its statuses. It returns a new object built from the saved
        /// row, not the caller's instance, with Statuses replaced by what the database holds for
        /// the new Id.
        /// </summary>
        public IPurchaseRequest CreatePurchaseRequest(IPurchaseRequest purchaseRequest)
        {
            // The check runs before any transaction is opened, so a null argument touches nothing.
            if (purchaseRequest == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequest));
            }

            IPurchaseRequest purchaseRequestToReturn = null;
            try
            {
                // on encapsule les 3 sauvegardes dans une meme transaction
                using (var trans = new DbTransactionManager(Connection))
                {
                    // The empty table supplies the schema the mapper needs to build the new row;
                    // after Save it holds just that one row, which GetFirst reads back.
                    PurchaseRequest_Table purchaseRequestTable = PurchaseRequest_Factory.GetEmptyTable(Connection);

                    PurchaseRequest_Row purchaseRequestRow = PurchaseRequestMapper.PurchaseRequestToNewPurchaseRequestRow(purchaseRequest, purchaseRequestTable);
                    purchaseRequestTable.NewRow(purchaseRequestRow);
                    PurchaseRequest_Factory.Save(purchaseRequestTable, Connection);
                    // Mapping back from the saved row, not from the input, is what gives
                    // purchaseRequestToReturn the Id used to link the statuses on the next step.
                    purchaseRequestToReturn = PurchaseRequestMapper.PurchaseRequestRowToPurchaseRequest(purchaseRequestTable.GetFirst(), null);
                    // en cas d'echec le commit n'est pas atteint donc les autres tables ne sont pas sauvegardES
                    CreatePurchaseRequestStatuses(purchaseRequestToReturn.Id, purchaseRequest.Statuses);
                    // Statuses are reloaded by request Id rather than copied from the input, so
                    // the returned list shows exactly the rows that were stored.
                    purchaseRequestToReturn.Statuses = PurchaseRequestMapper.PurchaseRequestStatusTableToPurchaseRequestStatusesList(PurchaseRequestStatus_Factory.GetByPurchaseRequestIds(new HashSet<Int32> { purchaseRequestToReturn.Id }, Connection));

                    trans.Commit();
                }
            }
            catch (SP_SQLDatabaseException ex)
            {
                // Only a SqlException carried in BaseException with SQL Server number 2627 is
                // translated; any other database error is rethrown as it is.
                if (ex.BaseException != null && ex.BaseException is SqlException)
                {
                    SqlException sqlEx = (SqlException)ex.BaseException;

                    if (sqlEx.Number == 2627)
                    {
                        // The SqlException is passed as the inner exception, so callers can still
                        // reach the server error behind the UNIQUE_KEY_CONFLICT code.
                        throw new LogicException(ErrorCode.UNIQUE_KEY_CONFLICT, ex.Message, ex.MessageDetail, sqlEx);
                    }
                }
                throw ex;
            }
            catch
            {
                throw;
            }

            return purchaseRequestToReturn;
        }

        /// <summary>
        /// Statuses and details, which carry the request's PUR_ID, are deleted before the request
        /// row itself. The count returned is the sum of all three deletions: for example 2
        /// statuses, 3 details and 1 request give 6, and an unknown id gives whatever the factories
        /// report.
        /// </summary>
        public int DeletePurchaseRequest(int purId)
        {
            Int32 rowsDeleted = 0;
            using (var trans = new DbTransactionManager(Connection))
            {
                rowsDeleted += PurchaseRequestStatus_Factory.DeleteByPurchaseRequestId(purId, Connection);
                rowsDeleted += PurchaseRequestDetail_Factory.DeleteByPurchaseRequestId(purId, Connection);
                rowsDeleted += PurchaseRequest_Factory.DeleteById(purId, Connection);
                trans.Commit();
            }
            return rowsDeleted;
        }

        /// <summary>
        /// A null from the mapper is returned as null. Otherwise ToList&lt;IPurchaseRequest&gt;
        /// copies the items into a new list, because a List&lt;PurchaseRequest&gt; cannot be
        /// returned where List&lt;IPurchaseRequest&gt; is declared.
        /// </summary>
        public List<IPurchaseRequest> GetByCompanyId(int cpyId, PurchaseRequestStatusFilter purStatusFilter)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByCpyId(cpyId, purStatusFilter, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Same null pass-through and interface-typed copy as GetByCompanyId; only the factory
        /// query differs.
        /// </summary>
        public List<IPurchaseRequest> GetByContractId(int cntId, PurchaseRequestStatusFilter purStatusFilter)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByCntId(-1, cntId, purStatusFilter, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Same pattern as GetByCompanyId, selecting by comId with the status filter forwarded
        /// unchanged.
        /// </summary>
        public List<IPurchaseRequest> GetByProjectId(int comId, PurchaseRequestStatusFilter purStatusFilter)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByComId(comId, purStatusFilter, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Selects by a single status value rather than a filter; the result is shaped as in the
        /// other list readers.
        /// </summary>
        public List<IPurchaseRequest> GetByStatus(PurchaseRequestStatusValue status)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByStatus(status, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Reads a single request and maps the first row returned. expandMode goes both to the
        /// query and to the mapper, so whatever extra data it asks for is fetched and then mapped
        /// by the same setting.
        /// </summary>
        public IPurchaseRequest GetPurchaseRequest(int purId, PurchaseRequestExpandMode expandMode)
        {
            return PurchaseRequestMapper.PurchaseRequestRowWithDetailToPurchaseRequest(
                PurchaseRequest_Factory.GetByPurchaseRequestId(purId, expandMode, Connection)
                                       .GetFirst(),
                null,
                null,
                null,
                expandMode
            );
        }

        /// <summary>
        /// Unlike the plain list readers, this passes expandMode to the mapper too, so expanded
        /// data loaded by the factory is carried into the result.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode expandMode)
        {
            var result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByNumbers(purchaseRequestNumbers, expandMode, Connection), expandMode);
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// All ids and filters are forwarded to one factory query unchanged; this method supplies
        /// no defaults of its own.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequests(
            int cpyId,
            int cntId,
            int comId,
            int nesId,
            PurchaseRequestStatusFilter purStatusFilter,
            PurchaseRequestProductionChangeFilter purProductionChangeFilter,
            PurchaseRequestExpandMode expandMode)
        {
            var result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(
                PurchaseRequest_Factory.GetPurchaseRequests(
                    cpyId,
                    cntId,
                    comId,
                    nesId,
                    purStatusFilter,
                    purProductionChangeFilter,
                    expandMode,
                    Connection),
                expandMode);

            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// A detail id set selects the parent requests; the result is shaped as in the other list
        /// readers.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequestsByDetailIds(HashSet<Int32> pudIds)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetPurchaseRequestsByDetailIds(pudIds, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Updates an existing request in place, appends the given statuses and returns a fresh
        /// object built from the saved row with its statuses reloaded.
        /// </summary>
        public IPurchaseRequest UpdatePurchaseRequest(IPurchaseRequest purchaseRequest)
        {
            if (purchaseRequest == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequest));
            }

            IPurchaseRequest purchaseRequestToReturn = null;
            try
            {
                // on encapsule les 3 sauvegardes dans une meme transaction
                using (var trans = new DbTransactionManager(Connection))
                {
                    // The stored row is loaded by the input's Id and the mapper writes onto it, so
                    // Save rewrites that row instead of inserting a new one.
                    PurchaseRequest_Table purchaseRequestTable = PurchaseRequest_Factory.GetById(purchaseRequest.Id, Connection);

                    PurchaseRequestMapper.PurchaseRequestToPurchaseRequestRow(purchaseRequest, purchaseRequestTable.GetFirst());
                    PurchaseRequest_Factory.Save(purchaseRequestTable, Connection);
                    purchaseRequestToReturn = PurchaseRequestMapper.PurchaseRequestRowToPurchaseRequest(purchaseRequestTable.GetFirst(), null);
                    // Statuses are only inserted, never removed, so the reload on the next line
                    // returns every status row the factory finds for this Id, old and new.
                    CreatePurchaseRequestStatuses(purchaseRequestToReturn.Id, purchaseRequest.Statuses);
                    purchaseRequestToReturn.Statuses = PurchaseRequestMapper.PurchaseRequestStatusTableToPurchaseRequestStatusesList(PurchaseRequestStatus_Factory.GetByPurchaseRequestIds(new HashSet<Int32> { purchaseRequestToReturn.Id }, Connection));

                    trans.Commit();
                }
            }
            catch (SP_SQLDatabaseException ex)
            {
                if (ex.BaseException != null && ex.BaseException is SqlException)
                {
                    SqlException sqlEx = (SqlException)ex.BaseException;

                    if (sqlEx.Number == 2627)
                    {
                        throw new LogicException(ErrorCode.UNIQUE_KEY_CONFLICT, ex.Message, ex.MessageDetail, sqlEx);
                    }
                }
                throw ex;
            }
            catch
            {
                throw;
            }

            return purchaseRequestToReturn;
        }

        /// <summary>
        /// A null or empty list does nothing. Each status object passed in is changed in place: its
        /// PurchaseRequestId is set to purchaseRequestId before its row is built.
        /// </summary>
        public void CreatePurchaseRequestStatuses(int purchaseRequestId, IPurchaseRequestStatusList purchaseRequestStatuses)
        {
            PurchaseRequestStatus_Table purchaseRequestStatusTable = null;
            //on verif quue la liste n'est pas nulle
            if (purchaseRequestStatuses != null)
            {
                //si on a bien des status
                if (purchaseRequestStatuses.Count > 0)
                {
                    purchaseRequestStatusTable = PurchaseRequestStatus_Factory.GetEmptyTable(Connection);

                    //pour tous les status

                    foreach (IPurchaseRequestStatus purchaseRequestStatus in purchaseRequestStatuses)
                    {
                        //on lui met un lien avec la commande
                        purchaseRequestStatus.PurchaseRequestId = purchaseRequestId;
                        // création de la row
                        PurchaseRequestStatus_Row purchaseRequestStatusRow = PurchaseRequestMapper.PurchaseRequestStatusToNewPurchaseRequestStatusRow(purchaseRequestStatus, purchaseRequestStatusTable);
                        purchaseRequestStatusTable.NewRow(purchaseRequestStatusRow);
                        // Save sits inside the loop, so the table is saved once after each added
                        // row: n statuses cause n saves.
                        PurchaseRequestStatus_Factory.Save(purchaseRequestStatusTable, Connection);
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the stored lines of purId with purchaseRequestDetails in three steps:
        /// optional deletion, update of lines whose Id is positive, then insertion of lines whose
        /// Id is zero or negative. The list passed in is modified and returned.
        /// </summary>
        public PurchaseRequestDetailList SavePurchaseRequestDetails(Int32 purId, PurchaseRequestDetailList purchaseRequestDetails, Boolean deleteNotInList)
        {
            PurchaseRequestDetail_Table purchaseRequestDetailTablePO;

            // The stored lines are loaded once; the same table serves the deletion check, the
            // updates and the inserts.
            purchaseRequestDetailTablePO = PurchaseRequestDetail_Factory.GetByPurchaseRequestIds(new HashSet<int> { purId }, ImportStatus.Unknown, Connection);

            if (deleteNotInList)
            {
                IEnumerable<int> detailsIdToDelete = purchaseRequestDetailTablePO
                                        .Where(detRow => purchaseRequestDetails.FirstOrDefault(det => det.Id == detRow.PUD_ID.ToInt32()) == null)
                                        .Select(detRow => detRow.PUD_ID.ToInt32());

                if (detailsIdToDelete.Any())
                {
                    PurchaseRequestDetail_Factory.DeleteByIds(new HashSet<int>(detailsIdToDelete), Connection);
                }
            }

            if (purchaseRequestDetails != null
                && purchaseRequestDetails.Count > 0)
            {
                // The update pass runs only when at least one line already has a positive Id.
                if (purchaseRequestDetails.Any(det => det.Id > 0))
                {
                    // on met le numero de ligne a un numero negatif. necessaire si on veut faire des changement irreversible (cat => art, art =>cat
                    foreach (PurchaseRequestDetail det in purchaseRequestDetails.Where(det => det.Id > 0))
                    {
                        det.PurchaseRequestDetailNumber = -det.PurchaseRequestDetailNumber;
                        // FindPrimaryKey finds the loaded row with the detail's Id, and the mapper
                        // copies the detail's values onto that row.
                        PurchaseRequestMapper.PurchaseRequestDetailToPurchaseRequestDetailRow(det, purchaseRequestDetailTablePO.FindPrimaryKey(det.Id));
                    }

                    // All updated rows are written with one Save, and only then does
                    // SetPositiveRowNumbers run on purId.
                    PurchaseRequestDetail_Factory.Save(purchaseRequestDetailTablePO, Connection);

                    //puis on remet des numeros de lignes positifs
                    PurchaseRequestDetail_Factory.SetPositiveRowNumbers(purId, Connection);
                }
                //on ajoute les details n'ayant pas d'id à la table
                if (purchaseRequestDetails.Any(det => det.Id <= 0))
                {
                    // Lines with an Id of zero or below count as new and are inserted here.
                    try
                    {
                        // The table is registered with the SP_Database so that db.Save writes the
                        // rows added to it; the using block disposes the database object
                        // afterwards.
                        using (SP_Database db = new SP_Database())
                        {
                            db.Add(purchaseRequestDetailTablePO);
                            // The map pairs each new detail with its row so that, after the save,
                            // each row's stored PUD_ID can be copied to the right detail.
                            Dictionary<PurchaseRequestDetail, PurchaseRequestDetail_Row> newRows = new Dictionary<PurchaseRequestDetail, PurchaseRequestDetail_Row>();
                            //pour tous les articles
                            foreach (PurchaseRequestDetail detail in purchaseRequestDetails.Where(det => det.Id <= 0))
                            {
                                // création de la row
                                PurchaseRequestDetail_Row purchaseRequestDetailRow = new PurchaseRequestDetail_Row(purchaseRequestDetailTablePO.GetTable());
                                PurchaseRequestMapper.PurchaseRequestDetailToPurchaseRequestDetailRow(detail, purchaseRequestDetailRow);

                                newRows.Add(detail, purchaseRequestDetailRow);

                                purchaseRequestDetailTablePO.NewRow(purchaseRequestDetailRow);
                            }
                            db.Save();
                            foreach (var row in newRows)
                            {
                                // After Save each new detail carries its stored id, so a detail
                                // passed in with Id 0 comes back with a positive Id and a later
                                // call treats it as existing.
                                row.Key.Id = row.Value.PUD_ID.ToInt32();
                            }
                        }
                    }
                    catch (SP_SQLDatabaseException ex)
                    {
                        if (ex.BaseException != null && ex.BaseException is SqlException)
                        {
                            SqlException sqlEx = (SqlException)ex.BaseException;

                            if (sqlEx.Number == 2627)
                            {
                                throw new LogicException(ErrorCode.UNIQUE_KEY_CONFLICT, ex.Message, ex.MessageDetail, sqlEx);
                            }
                        }
                        throw ex;
                    }
                    catch
                    {
                        throw;
                    }
                }
            }

            // The same list instance is returned, now holding negated numbers on updated lines and
            // stored ids on inserted ones.
            return purchaseRequestDetails;
        }

        /// <summary>
        /// The number is produced entirely by the factory from the company and date; nothing is
        /// formatted here.
        /// </summary>
        public string GetPurchaseRequestAutoNumber(int cpyId, DateTime purchaseRequestDate)
        {
            return PurchaseRequest_Factory.GetPurchaseAutoNumber(cpyId, purchaseRequestDate, Connection);
        }

        /// <summary>
        /// The HashSet drops repeated ids, so an id listed twice is requested once; a null array
        /// makes the HashSet constructor throw ArgumentNullException.
        /// </summary>
        public PurchaseRequestDetailList GetPurchaseRequestDetails(Int32[] purchaseRequestDetailIds)
        {
            PurchaseRequestDetail_Table purchaseRequestDetailTable =
                PurchaseRequestDetail_Factory.GetByIds(new HashSet<int>(purchaseRequestDetailIds), true, Connection);

            return PurchaseRequestMapper.PurchaseRequestDetailTableToPurchaseRequestDetailsList(purchaseRequestDetailTable);
        }

        /// <summary>
        /// length and width are forwarded to the factory query as given; a null width is passed
        /// through unchanged.
        /// </summary>
        public PurchaseRequestDetailList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width)
        {
            PurchaseRequestDetail_Table purchaseRequestDetailTable =
                PurchaseRequestDetail_Factory.GetForStockArticle(cpyId, staId, length, width, Connection);

            return PurchaseRequestMapper.PurchaseRequestDetailTableToPurchaseRequestDetailsList(purchaseRequestDetailTable);
        }

        /// <summary>
        /// Requests are closed only when SetProcessed reports success; otherwise the method returns
        /// null, the default for int[]. Repeated ids are collapsed by the HashSet before either
        /// call.
        /// </summary>
        public Int32[] ProcessPurchaseRequestDetails(Int32[] pudIds, Int32? empId)
        {
            var result = default(int[]);
            HashSet<int> pudIdsList = new HashSet<int>(pudIds);
            if (PurchaseRequestDetail_Factory.SetProcessed(pudIdsList, Connection))
            {
                result = PurchaseRequest_Factory.ClosePurchaseRequests(pudIdsList, empId, Connection);
            }

            return result;
        }
        /// <summary>
        /// Closes the requests of the given lines with no employee and without the SetProcessed
        /// step that ProcessPurchaseRequestDetails runs first.
        /// </summary>
        public Int32[] ClosePurchaseRequestByDetailsId(HashSet<Int32> pudIds)
        {
            return PurchaseRequest_Factory.ClosePurchaseRequests(pudIds, null, Connection);
        }

        /// <summary>
        /// Deletes only the detail rows; parent requests remain even when left without lines.
        /// </summary>
        public void DeleteByPurchaseRequestDetailIds(HashSet<Int32> pudIds)
        {
            PurchaseRequestDetail_Factory.DeleteByIds(pudIds, Connection);
        }

        /// <summary>
        /// The default null is forwarded as it is; this method does not replace it with a set.
        /// </summary>
        public void DeleteEmptyPurchaseRequests(HashSet<Int32> purIds = null)
        {
            PurchaseRequest_Factory.DeleteEmptyPurchaseRequests(purIds, Connection);
        }

        /// <summary>
        /// Forwards nesId directly to the factory with no checks.
        /// </summary>
        public void ReleasePurchaseRequests(Int32 nesId)
        {
            PurchaseRequest_Factory.ReleasePurchaseRequests(nesId, Connection);
        }

        /// <summary>
        /// The renumbering runs inside a transaction and is committed only if the factory call
        /// returns without throwing.
        /// </summary>
        public void RenumberPurchaseRequestDetails(Int32 purId)
        {
            using (var trans = new DbTransactionManager(Connection))
            {
                PurchaseRequestDetail_Factory.RenumberPurchaseRequestDetails(purId, Connection);
                trans.Commit();
            }
        }

        /// <summary>
        /// The factory returns a (count, amount) pair: the count goes to Main and the amount to
        /// Secondary.
        /// </summary>
        public ISimpleIndicator GetPurchaseRequestIndicator(Int32 companyId = -1)
        {
            (double countTotal, double amountTotal) = PurchaseRequest_Factory.GetIndicator(companyId, Connection);
            return new SimpleIndicator
            {
                Indicator = StockIndicator.PurchaseRequest,
                Main = countTotal,
                Secondary = amountTotal,
            };
        }

        /// <summary>
        /// Rows are read through the detail factory, and the same expandMode drives both the query
        /// and the mapping.
        /// </summary>
        public List<IPurchaseRequestsByStockArticle> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode)
        {
            return PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsByStockArticleList(
                PurchaseRequestDetail_Factory.GetPurchaseRequestsByStockArticle(companyId, stockArticleId, length, width, functionalFamilyId, expandMode, Connection),
                expandMode);
        }

        /// <summary>
        /// detailImportStatus is forwarded to the factory as it is; a null mapping result is
        /// returned as null.
        /// </summary>
        public List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<Int32> purIds, ImportStatus detailImportStatus)
        {
            List<PurchaseRequestDetail> purchaseRequestDetails = PurchaseRequestMapper.PurchaseRequestDetailTableToPurchaseRequestDetailsList(
                PurchaseRequestDetail_Factory.GetByPurchaseRequestIds(purIds, detailImportStatus, Connection));
            if (purchaseRequestDetails == null)
            {
                return null;
            }
            return purchaseRequestDetails.ToList<IPurchaseRequestDetail>();
        }

        /// <summary>
        /// Returns the stored status rows of every request in purIds as one flat list; a null
        /// result is returned as null.
        /// </summary>
        public List<IPurchaseRequestStatus> GetStatusHistoryByPurchaseRequestIds(HashSet<int> purIds)
        {
            var result = PurchaseRequestMapper.PurchaseRequestStatusTableToPurchaseRequestStatusesList(PurchaseRequestStatus_Factory.GetByPurchaseRequestIds(purIds, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequestStatus>();
        }

        /// <summary>
        /// Same null pass-through and list copy as the other readers, with selection done by the
        /// factory.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequestHasImportedDetailsByIds(HashSet<Int32> purIds)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetHasImportedDetailsByIds(purIds, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Loads requests by primary key; ids with no row add nothing to the result.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequestByIds(HashSet<Int32> purIds)
        {
            List<PurchaseRequest> result = PurchaseRequestMapper.PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Factory.GetByIds(purIds, Connection));
            if (result == null)
            {
                return null;
            }
            return result.ToList<IPurchaseRequest>();
        }

        /// <summary>
        /// Applies the manager's request updates and new statuses as one batch through a single
        /// SP_Database, with one Save at the end.
        /// </summary>
        public void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager)
        {
            if (purchaseRequestManager == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestManager));
            }

            Boolean isNewPurchaseRequest = false;
            // The ?. with == true makes a null list count the same as an empty one.
            Boolean isUpdatedPurchaseRequest = purchaseRequestManager.PurchaseRequestToUpdateList?.Any() == true;
            Boolean isCreatedPurchaseRequestStatuses = purchaseRequestManager.PurchaseRequestStatusToCreateList?.Any() == true;

            // The block runs when at least one request is to be updated; a manager carrying only
            // new statuses writes nothing.
            if (isNewPurchaseRequest || isUpdatedPurchaseRequest)
            {
                // PR est totallement indépendante (garde toujours une ref a des pk du contrat  donc pas vrm indép)
                // PRD et Status dépendent de PR

                PurchaseRequest_Table purchaseRequestTable = null;
                PurchaseRequestStatus_Table purchaseRequestStatusTable = null;

                var sp_db = new SP_Database() { UseListConnectionsForDbcExec = true };
                if (isUpdatedPurchaseRequest)
                {
                    // Only the rows whose keys appear in the update list are loaded, so any other
                    // id will fail the lookup further down.
                    purchaseRequestTable = PurchaseRequest_Factory.GetByIds(purchaseRequestManager.PurchaseRequestToUpdateList.GetKeys(), Connection);
                }
                else
                {
                    purchaseRequestTable = PurchaseRequest_Factory.GetEmptyTable(Connection);
                }

                sp_db.Add(purchaseRequestTable);

                if (isCreatedPurchaseRequestStatuses)
                {
                    purchaseRequestStatusTable = PurchaseRequestStatus_Factory.GetEmptyTable(Connection);
                    sp_db.Add(purchaseRequestStatusTable);

                    // The status table is registered as depending on the request table through
                    // PUR_ID, so both are written together by the single sp_db.Save.
                    sp_db.AddDependency(purchaseRequestStatusTable, new string[] { nameof(PurchaseRequest_Row.PUR_ID) }, purchaseRequestTable, new string[] { nameof(PurchaseRequest_Row.PUR_ID) }, "");
                }

                if (isUpdatedPurchaseRequest)
                {
                    foreach (var PurchaseRequest in purchaseRequestManager.PurchaseRequestToUpdateList)
                    {
                        // A request with no loaded row throws OBJECT_NOT_FOUND before Save is
                        // reached, so this method has written nothing at that point.
                        PurchaseRequest_Row purchaseRequestRow = purchaseRequestTable.FindPrimaryKey(PurchaseRequest.Id);
                        if (purchaseRequestRow != null)
                        {
                            PurchaseRequestMapper.ToRow(PurchaseRequest, purchaseRequestRow);
                        }
                        else
                        {
                            throw new LogicException(ErrorCode.OBJECT_NOT_FOUND, "Erreur dans la construction des PurchaseRequestManager", $"avec id {PurchaseRequest.Id}", null);
                        }
                    }
                }

                if (isCreatedPurchaseRequestStatuses)
                {
                    foreach (var PurchaseRequestStatus in purchaseRequestManager.PurchaseRequestStatusToCreateList)
                    {
                        // New status rows are built from the manager's objects as they are; unlike
                        // CreatePurchaseRequestStatuses, no PurchaseRequestId is assigned here.
                        PurchaseRequestStatus_Row purchaseRequestStatusRow = PurchaseRequestMapper.ToNewRow(PurchaseRequestStatus, purchaseRequestStatusTable);
                        purchaseRequestStatusTable.NewRow(purchaseRequestStatusRow);
                    }
                }

                sp_db.Save();
            }
        }

        /// <summary>
        /// Only Main is set, from the factory's integer count; Secondary is not assigned here.
        /// </summary>
        public ISimpleIndicator GetPurchaseRequestsChangedByProductionIndicator(Int32 companyId = -1)
        {
            Int32 countTotal = PurchaseRequest_Factory.GetPurchaseRequestsChangedByProductionIndicator(companyId, Connection);
            return new SimpleIndicator
            {
                Indicator = StockIndicator.PurchaseRequestsChangedByProduction,
                Main = countTotal,
            };
        }
    }
}

/*
 * Reads, counts, deletes, saves and updates purchase request rows. It builds command text by
 * joining fragments from the ZalneBex.Enums classes and runs that text on a ConnectionFlavorBase,
 * using ConnexionManager.Default whenever no connection is passed. Query methods wrap each result
 * in a PurchaseRequest_Table and store the adapter they get back in the static _dataAdapter field,
 * and Save writes through that adapter, so Save depends on the last query run through this class.
 * GetPurchaseRequests, GetByPurchaseRequestId and GetByNumbers all build their text with
 * MakeGetPurchaseRequestSqlCmd, which turns expand flags, status and production-change filters,
 * and caller-supplied where and tail parts into one text. List parameters need a
 * ConnectionMsSqlBase; any other connection type raises ArgumentOutOfRangeException, which
 * GetByIds and GetClosePurchaseRequestsCommand let reach the caller, while the other methods log
 * it and return their fallback value.
 */
using System;
using System.Linq;
using System.Data;
using NormeLin.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;

namespace NormeLin.Base.PurchaseRequest
{
    /// <summary>
    /// Class conctaining static functions for the PurchaseRequest table.
    /// </summary>
    public static class PurchaseRequest_Factory
    {
        /// <summary>
        /// Holds the adapter from the latest query made through this class. It is one static value
        /// shared by every caller, it is replaced by each method that calls GetSPAll, GetSPById,
        /// GetSPByIds, GetEmptyDataTable or GetSPTableEtDataAdapter, and only Save reads it. If a
        /// table is loaded by one method and another query runs before Save, the rows are written
        /// through the later query's adapter.
        /// </summary>
        private static System.Data.Common.DbDataAdapter _dataAdapter;

        #region Get

        /// <summary>
        /// Get all the PurchaseRequest_Table.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // Like every method here that takes a connection, a null argument means
            // ConnexionManager.Default. This method and the next three have no try block, so
            // database errors reach the caller instead of becoming a null result.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The adapter is passed by ref so the call can replace _dataAdapter; the returned data
            // is wrapped in a new PurchaseRequest_Table.
            return new PurchaseRequest_Table(cnxObject.GetSPAll(ZalneBex.Enums.SP_PurchaseRequest_GetAll.Value, ref _dataAdapter));
        }

        /// <summary>
        /// Retrieves one PurchaseRequest_Table by Id.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="purchaseRequestId">The purchase request identifier.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetById(int purchaseRequestId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The single id is sent under the parameter name held in CSharpExtensions.IdParam, and
            // the adapter replaces _dataAdapter as in GetAll.
            return new PurchaseRequest_Table(cnxObject.GetSPById(ZalneBex.Enums.SP_PurchaseRequest_GetById.Value, ValvoNia.Base.CSharpExtensions.IdParam, purchaseRequestId, ref _dataAdapter));
        }

        /// <summary>
        /// Gets the by identifiers.
        /// </summary>
        /// <returns>The by identifiers.</returns>
        /// <param name="purIds">Pur identifiers.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByIds(System.Collections.Generic.HashSet<int> purIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // GetSPByIds exists only on the SQL Server connection type and sends the whole set as
            // one list parameter. Because this check is outside any try block, any other
            // connection type raises ArgumentOutOfRangeException to the caller.
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                return new PurchaseRequest_Table(cnxSql.GetSPByIds(ZalneBex.Enums.SP_PurchaseRequest_GetByIds.Value, ValvoNia.Base.CSharpExtensions.IdListParam, purIds, ref _dataAdapter));
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(cnxObject));
            }
        }

        /// <summary>
        /// Get an empty PurchaseRequest table.
        /// </summary>
        /// <returns>The empty data table.</returns>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Runs the SP_PurchaseRequest_Empty command; the adapter it stores is the one a later
            // Save uses, so a table obtained here and then filled is saved through it, provided no
            // other query runs in between.
            return new PurchaseRequest_Table(cnxObject.GetEmptyDataTable(ZalneBex.Enums.SP_PurchaseRequest_Empty.Value, ref _dataAdapter));
        }

        /// <summary>
        /// Retrieves PurchaseRequest_Table list by status.
        /// </summary>
        /// <returns>The list.</returns>
        /// <param name="status">The status.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByStatus(ZalneBex.Enums.Stock.PurchaseRequestStatusValue status, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // From here on, most query methods catch every exception, log it and return null, so
            // callers must check the result for null rather than rely on catching errors.
            try
            {
                // The command text is the base command followed by a fixed ordering fragment, each
                // ended with a newline so the joined fragments stay on separate lines.
                string spCommandName = ZalneBex.Enums.SP_PurchaseRequest_GetByStatus.Value + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByStatus.GetType_PurchaseRequest_GetByStatus_Order1 + Environment.NewLine;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // The status enum is sent as its integer value under the Variable_status name
                // rather than written into the text.
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByStatus.Variable_status, (int)status);
                SP_DataTable dbTable = null;
                // GetSPTableEtDataAdapter fills dbTable through the ref argument and returns the
                // adapter, which replaces _dataAdapter before the table is wrapped.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbTable);
                return new PurchaseRequest_Table(dbTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Gets the PurchaseRequest list by the cpyId.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="cpyId">Cpy identifier.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByCpyId(int cpyId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter purStatusFilter = ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // The text is built as base command, Order1 and Order2, then an optional status
                // clause, then Order3; only cpyId is sent as a parameter.
                string spCommandName = ZalneBex.Enums.SP_PurchaseRequest_GetByCpyId.Value + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCpyId.GetType_PurchaseRequest_GetByCpyId_Order1 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCpyId.GetType_PurchaseRequest_GetByCpyId_Order2 + Environment.NewLine;
                // The status clause is added only when the filter is not None.
                // ToPurchaseRequestStatusList expands the filter into statuses, and their integer
                // values are joined with StatusFilterSeparator between StatusFilterIn and
                // StatusFilterEnd. For statuses with values 1 and 3, the list text is 1, the
                // separator, then 3. These values go into the text itself, not into parameters.
                if (purStatusFilter != ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None)
                {
                    var listStatus = purStatusFilter.ToPurchaseRequestStatusList();
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterAnd + Environment.NewLine;
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterIn + String.Join(ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterSeparator, listStatus.Select(sta => (int)sta)) + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterEnd + Environment.NewLine;
                }
                // Order3 is appended after the optional status clause, so the filter always sits
                // between Order2 and Order3.
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCpyId.GetType_PurchaseRequest_GetByCpyId_Order3 + Environment.NewLine;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // Set Parameters
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByCpyId.Variable_cpyId, cpyId);
                SP_DataTable dbPurchaseRequestTable = null;
                // As in GetByStatus, the adapter replaces _dataAdapter, and any failure before
                // this point yields null.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);
                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Gets the PurchaseRequest list by the cntId.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="cpyId">Cpy identifier.</param>
        /// <param name="cntId">Cnt identifier.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByCntId(int cpyId, int cntId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter purStatusFilter = ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // The text always contains Order1 to Order3. A company part and a status clause
                // are optional, and Order9 closes the text after them.
                string spCommandName = ZalneBex.Enums.SP_PurchaseRequest_GetByCntId.Value + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCntId.GetType_PurchaseRequest_GetByCntId_Order1 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCntId.GetType_PurchaseRequest_GetByCntId_Order2 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCntId.GetType_PurchaseRequest_GetByCntId_Order3 + Environment.NewLine;
                // Order4 is added only for a positive cpyId, and the cpyId parameter below is
                // guarded by the same test. If one condition changes without the other, the text
                // and the parameters no longer match.
                if (cpyId > 0)
                {
                    spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCntId.GetType_PurchaseRequest_GetByCntId_Order4 + Environment.NewLine;
                }
                if (purStatusFilter != ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None)
                {
                    // Same status expansion as in GetByCpyId: the integer values of the statuses
                    // are written into the text between StatusFilterIn and StatusFilterEnd.
                    var listStatus = purStatusFilter.ToPurchaseRequestStatusList();
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterAnd + Environment.NewLine;
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterIn + String.Join(ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterSeparator, listStatus.Select(sta => (int)sta)) + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterEnd + Environment.NewLine;
                }
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByCntId.GetType_PurchaseRequest_GetByCntId_Order9 + Environment.NewLine;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // Set Parameters
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByCntId.Variable_cntId, cntId);
                // Same cpyId > 0 test as when the text was built, so a zero or negative cpyId
                // sends only cntId.
                if (cpyId > 0)
                {
                    cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByCntId.Variable_cpyId, cpyId);
                }
                SP_DataTable dbPurchaseRequestTable = null;
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);
                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Gets the PurchaseRequest list by the comId.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="comId">Com identifier.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByComId(int comId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter purStatusFilter = ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // Mirrors GetByCpyId with the comId fragments: Order1 and Order2, then the
                // optional status clause, then Order3, with comId as the only parameter.
                string spCommandName = ZalneBex.Enums.SP_PurchaseRequest_GetByComId.Value + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByComId.GetType_PurchaseRequest_GetByComId_Order1 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByComId.GetType_PurchaseRequest_GetByComId_Order2 + Environment.NewLine;
                if (purStatusFilter != ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None)
                {
                    // The status values are written into the text, so each distinct filter
                    // produces a different command text.
                    var listStatus = purStatusFilter.ToPurchaseRequestStatusList();
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterAnd + Environment.NewLine;
                    spCommandName += "   " + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterIn + String.Join(ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterSeparator, listStatus.Select(sta => (int)sta)) + ZalneBex.Enums.arhSP_PurchaseRequest.StatusFilterEnd + Environment.NewLine;
                }
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByComId.GetType_PurchaseRequest_GetByComId_Order3 + Environment.NewLine;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // Set Parameters
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByComId.Variable_comId, comId);
                SP_DataTable dbPurchaseRequestTable = null;
                // The adapter replaces _dataAdapter, and failures return null after logging.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);
                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Filters by cpyId, cntId, comId and nesId together with the status, production-change and
        /// expand options. All four ids are always sent as parameters whatever their value, so how
        /// a zero id is treated depends only on the command text.
        /// </summary>
        internal static PurchaseRequest_Table GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter purStatusFilter, ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter purProductionChangeFilter, ZalneBex.Enums.Stock.PurchaseRequestExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // Fragments GetPurchaseRequests1 to 4 form the tail passed as SqlCmd.
                // MakeGetPurchaseRequestSqlCmd places the tail after the status and
                // production-change clauses and before its closing fragment.
                string spCommandName = $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseRequests1}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseRequests2}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseRequests3}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseRequests4}{Environment.NewLine}";
                // No table or where part is passed, so only the expand flags, the two filters and
                // this tail shape the text.
                string sqlCmdText = MakeGetPurchaseRequestSqlCmd(purStatusFilter, purProductionChangeFilter, expandMode, null, null, spCommandName);

                var cmd = cnxObject.GetCommand(sqlCmdText);
                // The parameter names come from SP_Purchase, not from SP_PurchaseRequest, and must
                // match the names used in the composed text.
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_Purchase.Variable_cpyId, cpyId);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_Purchase.Variable_cntId, cntId);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_Purchase.Variable_comId, comId);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_Purchase.Variable_nesId, nesId);
                SP_DataTable dbPurchaseRequestTable = null;
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);

                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Looks up a single request by purId. The status and production-change filters are fixed
        /// to None, so only the expand flags change the text, and the PurchaseRequest_GetById
        /// fragment goes in as the tail.
        /// </summary>
        internal static PurchaseRequest_Table GetByPurchaseRequestId(int purId, ZalneBex.Enums.Stock.PurchaseRequestExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                string spCommandName = $"{ZalneBex.Enums.SP_Purchase.PurchaseRequest_GetById}{Environment.NewLine}";
                string sqlCmdText = MakeGetPurchaseRequestSqlCmd(
                        ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None,
                        ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter.None,
                        expandMode, null, null, spCommandName);
                var cmd = cnxObject.GetCommand(sqlCmdText);
                // Set Parameters  
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_Purchase.Variable_purId, purId);
                SP_DataTable dbPurchaseRequestTable = null;
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);

                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }

        }

        /// <summary>
        /// Finds requests from a set of detail ids, which is sent as one list parameter. The text
        /// joins three ordering fragments, and the last one has no trailing newline.
        /// </summary>
        internal static PurchaseRequest_Table GetPurchaseRequestsByDetailIds(System.Collections.Generic.HashSet<int> pudIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                string spCommandName = ZalneBex.Enums.SP_PurchaseRequest_GetByDetailIds.Value + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByDetailIds.GetType_PurchaseRequest_GetByDetailIds_Order1 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByDetailIds.GetType_PurchaseRequest_GetByDetailIds_Order2 + Environment.NewLine;
                spCommandName += ZalneBex.Enums.arhSP_PurchaseRequest_GetByDetailIds.GetType_PurchaseRequest_GetByDetailIds_Order3;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // Set Parameters   
                if (cnxObject is ConnectionMsSqlBase cnxSql)
                {
                    cnxSql.AddIdListParameter(cmd, pudIds, ZalneBex.Enums.SP_PurchaseRequest_GetByDetailIds.Variable_DetList);
                }
                else
                {
                    throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
                }

                SP_DataTable dbPurchaseRequestTable = null;
                // The adapter replaces _dataAdapter as in the other queries.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);
                return new PurchaseRequest_Table(dbPurchaseRequestTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// A null or empty set returns null without touching the database. One id uses the
        /// single-id command with an integer parameter. Two or more ids use the list command with
        /// one list parameter, which needs ConnectionMsSqlBase. For example, {42} takes the
        /// single-id path and {42, 43} takes the list path.
        /// </summary>
        public static PurchaseRequest_Table GetHasImportedDetailsByIds(System.Collections.Generic.HashSet<int> purIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                if (purIds != null && purIds.Any())
                {
                    // purId stays null unless the set has exactly one element. That one value then
                    // chooses both the command text and the kind of parameter, which keeps the two
                    // in step.
                    int? purId = (purIds != null && purIds.Count == 1) ? purIds.First() : (int?)null;
                    string spCommandName = (purId != null) ? ZalneBex.Enums.arhSP_PurchaseRequest_GetHasImportedDetailsById.GetType_PurchaseRequest_GetHasImportedDetailsById : ZalneBex.Enums.arhSP_PurchaseRequest_GetHasImportedDetailsByIds.GetType_PurchaseRequest_GetHasImportedDetailsByIds;
                    System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                    // Set Parameters  
                    if (purId != null)
                    {
                        // The single-id path works on any connection type, because it only adds an
                        // integer parameter.
                        cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetHasImportedDetailsById.Varaible_Pur_Id, purId.Value);
                    }
                    else
                    {
                        // An unsupported connection on the list path is thrown inside the try
                        // block, so the caller gets null after the error is logged.
                        if (cnxObject is ConnectionMsSqlBase cnxSql)
                        {
                            cnxSql.AddIdListParameter(cmd, purIds, ZalneBex.Enums.SP_PurchaseRequest_GetHasImportedDetailsByIds.Variable_Pur_Ids);
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
                        }
                    }
                    SP_DataTable dbPurchaseRequestTable = null;
                    _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbPurchaseRequestTable);
                    return new PurchaseRequest_Table(dbPurchaseRequestTable);
                }
                // Reached only for a null or empty set, and gives the same null a failure would,
                // so callers cannot tell the two cases apart.
                return null;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes the PurchaseRequest_Table table completely.
        /// </summary>
        /// <param name="cnxObject">Cnx object.</param>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            // DeleteAll runs the delete-all command with no filter and no try block, so failures
            // propagate.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll(ZalneBex.Enums.SP_PurchaseRequest_DeleteAll.Value);
        }
        #endregion

        #region Count

        /// <summary>
        /// Returns the number of records for PurchaseRequest_Table.
        /// </summary>
        /// <returns>The records.</returns>
        /// <param name="cnxObject">Cnx object.</param>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Returns the count the connection reports from the count command; errors are not
            // caught here.
            return cnxObject.GetRowCount(ZalneBex.Enums.SP_PurchaseRequest_Count.Value);
        }
        #endregion

        #region Save

        /// <summary>
        /// Save the specified table into the database.
        /// </summary>
        /// <param name="tblPurchaseRequest">Tbl PurchaseRequest.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static void Save(PurchaseRequest_Table tblPurchaseRequest, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Save writes through _dataAdapter, so the adapter from the most recent query of this
            // class decides how the rows are written. Before any query has run, the field still
            // holds its default null when it is passed to SaveTable.
            cnxObject.SaveTable(_dataAdapter, tblPurchaseRequest);
        }

        /// <summary>
        /// Delete the specified PurchaseRequest by their Id
        /// </summary>
        /// <param name="purId">The purId.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static int DeleteById(int purId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Deletes one row by purId under the Pur_Id parameter name and returns whatever the
            // connection's DeleteById returns, without catching errors.
            return cnxObject.DeleteById(ZalneBex.Enums.SP_PurchaseRequest_DeleteById.Value, ZalneBex.Enums.SP_PurchaseRequest.Pur_Id, purId);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Retrieve Doc by number name.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="purchaseRequestNumbers">Request numbers by supplier.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static PurchaseRequest_Table GetByNumbers(System.Collections.Generic.Dictionary<int, System.Collections.Generic.HashSet<string>> purchaseRequestNumbers, ZalneBex.Enums.Stock.PurchaseRequestExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // The tuple returned by Helper.GetFirstKeyItemFromDictionary drives every branch
                // below. A suppliersCount of 0 returns null before any command is built.
                var (suppliersCount, numbersCountForFirstSupplier, firstSupplierId, firstSupplierName, firstSupplierNumbers, numbers) = NormeLin.Base.Stock.Helper.GetFirstKeyItemFromDictionary(purchaseRequestNumbers);
                if (suppliersCount == 0)
                {
                    return null;
                }
                SP_DataTable dataTable = null;

                string sqlCmdWhere = null;
                string sqlCmd = null;
                // There are three shapes. One supplier with one number uses the single-number
                // command as the tail and no where part. One supplier with several numbers uses a
                // list where part plus a tail. Every other case uses the multi-supplier where part
                // alone. A single supplier with zero numbers also reaches that last branch.
                if (suppliersCount == 1 && numbersCountForFirstSupplier == 1)
                {
                    sqlCmd = ZalneBex.Enums.arhSP_PurchaseRequest_GetByNumbers.GetType_PurchaseRequest_GetByNumber;
                }
                else if (suppliersCount == 1 && numbersCountForFirstSupplier > 1)
                {
                    sqlCmdWhere = ZalneBex.Enums.arhSP_PurchaseRequest_GetByNumbersGenericList.GetType_PurchaseRequest_GetByNumbersGenericList_Order7;
                    sqlCmd = ZalneBex.Enums.arhSP_PurchaseRequest_GetByNumbersGenericList.GetType_PurchaseRequest_GetByNumbersGenericList_Order8;
                }
                else
                {
                    sqlCmdWhere = ZalneBex.Enums.arhSP_PurchaseRequest_GetByNumbers.GetType_PurchaseRequest_GetByNumbers_Order7;
                }
                // No status or production-change filter applies here, so only the expand flags and
                // the branch's where part and tail shape the text.
                string spCommandName = MakeGetPurchaseRequestSqlCmd(
                    ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None,
                    ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter.None,
                    expandMode, null, sqlCmdWhere, sqlCmd);
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                // The parameter branches repeat the text branches exactly. For {5: {"A"}},
                // supplier id 5 and the first supplier name are sent as scalar parameters, with
                // the name passed through StringToRowFilter. This path works on any connection
                // type.
                if (suppliersCount == 1 && numbersCountForFirstSupplier == 1)
                {
                    cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByNumbers.Variable_CPUA5_CPY_A_E_C_CPY_ID, firstSupplierId);
                    cnxObject.AddStringParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByNumbers.Variable_CPUA5_RAISODUO, ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(firstSupplierName));
                }
                else if (cnxObject is ConnectionMsSqlBase cnxSql)
                {
                    if (suppliersCount == 1 && numbersCountForFirstSupplier > 1)
                    {
                        cnxSql.AddStringListParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByNumbers.Variable_requestNumbers, firstSupplierNumbers);
                    }
                    else
                    {
                        cnxSql.AddGenericListParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest_GetByNumbers.Variable_requestNumbers, numbers);
                    }
                }
                else
                {
                    // Thrown inside the try block, so it is logged and the method returns null.
                    throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
                }
                // The adapter replaces _dataAdapter, as in the other query methods.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);
                return new PurchaseRequest_Table(dataTable);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Retrieves next PurchaseRequest number ID.
        /// </summary>
        /// <returns>The PurchaseRequest number identifier.</returns>
        /// <param name="cpyId">Cpy identifier.</param>        
        /// <param name="year">Year.</param>  
        /// <param name="cnxObject">Cnx object.</param>
        public static int GetNextPurchaseRequestNumber(int cpyId, int year, ConnectionFlavorBase cnxObject = null)
        {
            // This method has no try block, so database errors reach the caller. That includes a
            // call from GetPurchaseAutoNumber, which catches them itself.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // toReplace is built by formatting cpyId into GetNextPurchaseRequestNumber1. It is
            // then inserted three times into the final text between fragments 4 to 7, so every
            // part filters on the same company and year.
            string toReplace = string.Format(ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber1, cpyId);
            // Only a year above 2000 adds GetNextPurchaseRequestNumber3 formatted with that year.
            // A year of 0, which GetPurchaseAutoNumber passes when its pattern has no year marker,
            // leaves the year clause out, so the number is taken over the company alone.
            if (year > 2000)
            {
                toReplace += string.Format(ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber3, year);
            }
            string spCommand = $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber4}{toReplace}{ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber5}{toReplace}{ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber6}{toReplace}{ZalneBex.Enums.arhSP_PurchaseRequest.GetNextPurchaseRequestNumber7}";
            // The text runs as a scalar query, and ToInt32 is given 1 as its argument when it
            // converts the scalar to the returned number.
            return cnxObject.GetCommand(spCommand)
                .ExecuteScalar().ToInt32(1);
        }

        /// <summary>
        /// Calculate and get the appropriate purchase request code.
        /// </summary>
        public static string GetPurchaseAutoNumber(int cpyId, DateTime purchaseRequestDate, ConnectionFlavorBase cnxObject = null)
        {
            // Returns an empty string when no row comes back, when the pattern is blank, or when
            // any exception other than LogicException occurs.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string purchaseCode = string.Empty;
            try
            {
                SP_DataTable dbTable = null;
                string spCommand = $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseAutoNumber1}";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommand);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseAutoNumber2, cpyId);
                // The company is the only parameter. The two false arguments are passed to
                // GetSPTableEtDataAdapter as given, and the returned adapter still replaces
                // _dataAdapter.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbTable, false, false);

                if (dbTable != null && dbTable.Rows.Count > 0)
                {
                    // The pattern comes from the AutoNumber column of the first row only; any
                    // further rows are ignored.
                    var purchaseRequestPatterns = dbTable.Rows[0][ZalneBex.Enums.SP_PurchaseRequest.AutoNumber].ToStringValue();
                    if (!string.IsNullOrWhiteSpace(purchaseRequestPatterns))
                    {
                        int year = 0;
                        // The year is taken from purchaseRequestDate only when the pattern
                        // contains the GetPurchaseAutoNumber3 marker. Otherwise year stays 0, and
                        // because 0 is not above 2000, GetNextPurchaseRequestNumber then leaves
                        // out its year clause.
                        if (purchaseRequestPatterns.IndexOf(ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseAutoNumber3) >= 0)
                        {
                            year = purchaseRequestDate.Year;
                        }
                        // The next number is computed on the same connection. It is passed to
                        // Helper.GetAutoNumber together with the pattern and the request date,
                        // which produce the code.
                        int count = GetNextPurchaseRequestNumber(cpyId, year, cnxObject);
                        purchaseCode = NormeLin.Base.Stock.Helper.GetAutoNumber(purchaseRequestPatterns, count, purchaseRequestDate);
                    }
                }
            }
            catch (Jalvavel.Logic.Objects.Exceptions.LogicException lexc)
            {
                // A LogicException is logged and then rethrown to the caller; any other exception
                // is only logged, and the method returns purchaseCode, still empty.
                ValvoNia.Base.Log.WriteLog(lexc);
                throw lexc;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
            return purchaseCode;
        }

        /// <summary>
        /// Closes the purchase requests of the specified details.
        /// </summary>
        public static int[] ClosePurchaseRequests(System.Collections.Generic.HashSet<int> pudIds, int? empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // The command is built by GetClosePurchaseRequestsCommand inside this try block,
                // so its unsupported-connection exception is logged here and the method returns
                // null.
                System.Data.Common.DbCommand cnxCommand = GetClosePurchaseRequestsCommand(pudIds, empId, cnxObject);
                SP_DataTable resultTable = null;
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cnxCommand, ref resultTable);
                if (resultTable != null && resultTable.Rows.Count > 0)
                {
                    // Each result row contributes its first column as an int, with ToInt32 given
                    // 0. No rows or a failure gives null rather than an empty array.
                    return resultTable.AsEnumerable().Select(dr => dr[0].ToInt32(0)).ToArray();
                } 
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
            return null;
        }

        /// <summary>
        /// Builds the close command without running it, so the caller decides how to run it. The
        /// connection check here is outside any try block, so an unsupported connection type throws
        /// straight to the caller.
        /// </summary>
        public static System.Data.Common.DbCommand GetClosePurchaseRequestsCommand(System.Collections.Generic.HashSet<int> pudIds, int? empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string sqlCommand = $"{ZalneBex.Enums.SP_Purchase.PurchaseRequest_Close}";
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sqlCommand);
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                // The set of detail ids is sent as one list parameter under Pud_Ids. This requires
                // the SQL Server connection type.
                cnxSql.AddIdListParameter(cmd, pudIds, ZalneBex.Enums.SP_PurchaseRequest.Pud_Ids);
            }
            else
            {
                throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
            }

            // empId may be null, and the nullable value is passed to AddIntParameter unchanged.
            cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest.Emp_Id, empId);

            // The flags parameter always receives 2, whatever the input.
            cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest.DEV_PURC_CM_FLAGS, 2);
            // There are two separate DateTime.Now reads. RemoveMs strips the milliseconds from the
            // change timestamp, but the close date keeps them, so the two stored values can differ
            // slightly.
            cnxObject.AddDateTimeParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest.DEV_PURC_CM_DATE_TIME, DateTime.Now.RemoveMs());
            cnxObject.AddDateTimeParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest.DEV_PURC_CLOSEDATE, DateTime.Now);
            // The user-id parameter starts as CurrentCompany.ID when that id is positive, and null
            // otherwise. A ParametredConnectionMsSql replaces it with its UsrId, whatever the
            // company value was.
            int? companyId;
            if (ValvoNia.Base.CurrentCompany.ID > 0)
            {
                companyId = ValvoNia.Base.CurrentCompany.ID;
            }
            else
            {
                companyId = null;
            }
            if (cnxObject is ParametredConnectionMsSql param)
            {
                companyId = param.UsrId;
            }
            cnxObject.AddIntParameter(cmd, ZalneBex.Enums.SP_PurchaseRequest.DEV_PURC_CM_USR_ID, companyId);
            return cmd;
        }

        /// <summary>
        /// Deletes the empty purchase requests and their empty details.
        /// </summary>
        /// <param name="purIds">Purchase request identifiers.</param>
        /// <param name="cnxObject">Cnx object.</param>
        public static void DeleteEmptyPurchaseRequests(System.Collections.Generic.HashSet<int> purIds = null, ConnectionFlavorBase cnxObject = null)
        {
            // Runs two commands in separate try blocks: the empty-request delete first, then the
            // empty-detail delete. A failure in the first is logged and the second still runs, and
            // no error reaches the caller.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                string spCommandName = $"{ZalneBex.Enums.SP_PurchaseRequest.PurchaseRequest_DeleteEmpty}{Environment.NewLine}";
                // With a non-empty set, DeleteEmptyPurchaseRequests1 adds the id restriction and
                // the set is sent as a list parameter. A null or empty set leaves out both, so the
                // command runs without an id restriction.
                if (purIds != null && purIds.Any())
                {
                    spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests1}{Environment.NewLine}";
                }
                // The integer value of the NonValide status is written into the text right after
                // fragment 2, before the closing fragment 3.
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests2}{(int)ZalneBex.Enums.Stock.PurchaseRequestStatusValue.NonValide}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests3}";

                var cmd = cnxObject.GetCommand(spCommandName);
                // This test must stay identical to the one that added the id fragment; otherwise
                // the text would refer to a parameter that was never added, or the reverse.
                if (purIds != null && purIds.Any())
                {
                    if (cnxObject is ConnectionMsSqlBase cnxSql)
                    {
                        cnxSql.AddIdListParameter(cmd, purIds, ZalneBex.Enums.SP_PurchaseRequest.Pur_Ids);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
                    }
                }

                cnxObject.ExecDbCommandNonQuery(cmd);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
            try
            {
                // The detail command uses the same suffix fragments, the same status value and the
                // same Pur_Ids parameter as the request command, so both steps cover the same set
                // of requests.
                string spCommandName = $"{ZalneBex.Enums.SP_PurchaseRequestDetail.PurchaseRequestDetail_DeleteEmpty}{Environment.NewLine}";
                if (purIds != null && purIds.Any())
                {
                    spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests1}{Environment.NewLine}";
                }
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests2}{(int)ZalneBex.Enums.Stock.PurchaseRequestStatusValue.NonValide}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.DeleteEmptyPurchaseRequests3}";

                var cmd = cnxObject.GetCommand(spCommandName);
                if (purIds != null && purIds.Any())
                {
                    if (cnxObject is ConnectionMsSqlBase cnxSql)
                    {
                        // The same connection rule applies. An unsupported connection is thrown
                        // and then logged by this block's catch, so only the restricted detail
                        // delete is skipped.
                        cnxSql.AddIdListParameter(cmd, purIds, ZalneBex.Enums.SP_PurchaseRequest.Pur_Ids);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException($"{nameof(ConnectionFlavorBase)} is not supported expected {nameof(ConnectionMsSqlBase)} was {cnxObject?.GetType()}");
                    }
                }

                cnxObject.ExecDbCommandNonQuery(cmd);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
        }

        /// <summary>
        /// Releases the purchase requests for the specified identifier.
        /// </summary>
        public static void ReleasePurchaseRequests(int nesId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // nesId is sent under NesIdParam and the command runs as a non-query. Errors are
                // logged and swallowed, so the caller cannot tell whether anything was released.
                string spCommandName = $"{ZalneBex.Enums.SP_PurchaseRequest.PurchaseRequest_Release}";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(spCommandName);
                cnxObject.AddIntParameter(cmd, ValvoNia.Base.CSharpExtensions.NesIdParam, nesId);
                cnxObject.ExecDbCommandNonQuery(cmd);
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
        }

        /// <summary>
        /// Returns two values read from the first result row, or (0, 0) when there is no row or the
        /// call fails. companyId is always sent, including the default -1, and the IsPurToMake
        /// parameter is fixed to 0.
        /// </summary>
        public static (double purToMake, double purSendingArrived) GetIndicator(int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            double purToMake = 0;
            double purSendingArrived = 0;

            try
            {
                SP_DataTable dbTable = null;
                string spCommand = $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetIndicator}";
                var cmd = cnxObject.GetCommand(spCommand);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.arhSP_PurchaseRequest.GetIndicatorCom_Id, companyId);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.arhSP_PurchaseRequest.GetIndicatorIsPurToMake, 0);
                // The adapter replaces _dataAdapter even though this result is never saved.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbTable, false, false);

                if (dbTable != null && dbTable.Rows.Count > 0)
                {
                    purToMake = dbTable.Rows[0][ZalneBex.Enums.arhSP_PurchaseRequest.ReturnPurToMake].ToDouble(0);
                    purSendingArrived = dbTable.Rows[0][ZalneBex.Enums.arhSP_PurchaseRequest.ReturnPurSendingArrived].ToDouble(0);
                }
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }
            return (purToMake, purSendingArrived);
        }

        /// <summary>
        /// Uses the same parameter names as GetIndicator, but sends IsPurToMake as 1 and sends the
        /// company id only when it is positive. It returns 0 when there is no row or the call
        /// fails.
        /// </summary>
        public static int GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            int purchaseRequestsChangedByProduction = 0;

            try
            {
                SP_DataTable dbTable = null;
                string spCommandName = $"{ZalneBex.Enums.arhSP_PurchaseRequest.GetPurchaseRequestsChangedByProductionIndicator}";
                // The template takes two format values: the result column name, and CompanyFilter
                // passed through If with companyId > 0. The company parameter below uses the same
                // condition, so the text and the parameters stay in step.
                string spCommandNameTest = String.Format(spCommandName, ZalneBex.Enums.arhSP_PurchaseRequest.PurchaseRequestsChangedByProduction, ZalneBex.Enums.arhSP_PurchaseRequest.CompanyFilter.If(companyId > 0));
                var cmd = cnxObject.GetCommand(spCommandNameTest);
                cnxObject.AddIntParameter(cmd, ZalneBex.Enums.arhSP_PurchaseRequest.GetIndicatorIsPurToMake, 1);
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmd, ZalneBex.Enums.arhSP_PurchaseRequest.GetIndicatorCom_Id, companyId);
                }
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dbTable, false, false);

                if (dbTable != null && dbTable.Rows.Count > 0)
                {
                    // The column is read under the same PurchaseRequestsChangedByProduction name
                    // that was formatted into the template, so the two must change together.
                    purchaseRequestsChangedByProduction = dbTable.Rows[0][ZalneBex.Enums.arhSP_PurchaseRequest.PurchaseRequestsChangedByProduction].ToInt32(0);
                }
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc);
            }

            return purchaseRequestsChangedByProduction;
        }

        /// <summary>
        /// Returns command text only: nothing is run and no connection is used. The text joins
        /// eleven fragments, each followed by a newline, and staId is appended after fragment 10.
        /// Because staId is an int, only digits and a possible minus sign enter the text.
        /// </summary>
        public static string GetLockRequestFromStaId(int staId)
        {
            return string.Empty 
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest1}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest2}{Environment.NewLine}" 
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest3}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest4}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest5}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest6}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest7}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest8}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest9}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest10}{staId.ToString()}{Environment.NewLine}"
                        + $"{ZalneBex.Enums.arhSP_PurchaseRequest.LockPurchaseRequest11}{Environment.NewLine}";
        }
        #endregion
        #region Private Static functions

        /// <summary>
        /// Make sql command to get purchase requests.
        /// </summary>
        /// <returns>The get purchase request sql command.</returns>
        private static string MakeGetPurchaseRequestSqlCmd(ZalneBex.Enums.Stock.PurchaseRequestStatusFilter purStatusFilter, ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter purProductionChangeFilter, ZalneBex.Enums.Stock.PurchaseRequestExpandMode expandMode, string SqlCmdTable = null, string SqlCmdWhere = null, string SqlCmd = null)
        {
            // The four expand flags are read once and used in two blocks. The text is built in
            // this order: the header, the first flag block, the optional table part, fragment 6,
            // the second flag block, the optional where part, fragment 12, the status and
            // production-change clauses, the optional tail, and finally fragment 17.
            var expandModeHasExpandDetailsFlag = expandMode.HasFlag(ZalneBex.Enums.Stock.PurchaseRequestExpandMode.ExpandDetails);
            var expandModeHasExpandRequestNumbersFlag = expandMode.HasFlag(ZalneBex.Enums.Stock.PurchaseRequestExpandMode.ExpandRequestNumbers);
            var expandModeHasExpandImportedDetailsFlag = expandMode.HasFlag(ZalneBex.Enums.Stock.PurchaseRequestExpandMode.ExpandImportedDetails);
            var expandModeHasFilterWithImportedDetailsFlag = expandMode.HasFlag(ZalneBex.Enums.Stock.PurchaseRequestExpandMode.FilterWithImportedDetails);
            string spCommandName = $"{ZalneBex.Enums.SP_Purchase.PurchaseRequest_GetAllByOptions}{Environment.NewLine}";
            // Each flag adds its own fragment in this first block. ExpandRequestNumbers adds two
            // fragments here and two more in the second block.
            if (expandModeHasExpandDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd1}{Environment.NewLine}";
            }
            if (expandModeHasExpandRequestNumbersFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd2}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd3}{Environment.NewLine}";
            }
            if (expandModeHasExpandImportedDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd4}{Environment.NewLine}";
            }
            if (expandModeHasFilterWithImportedDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd5}{Environment.NewLine}";
            }

            // The optional table part goes after the first flag block and before fragment 6; a
            // null or empty value adds nothing.
            if (!String.IsNullOrEmpty(SqlCmdTable))
            {
                spCommandName += $"{SqlCmdTable}{Environment.NewLine}";
            }

            spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd6}{Environment.NewLine}";

            // The second flag block follows fragment 6 in the same flag order, so a flag's first
            // and second fragments are always added together.
            if (expandModeHasExpandDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd7}{Environment.NewLine}";
            }
            if (expandModeHasExpandRequestNumbersFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd8}{Environment.NewLine}";
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd9}{Environment.NewLine}";
            }
            // Fragment 10 is added once when either imported-details flag is set, so setting both
            // flags does not repeat it. FilterWithImportedDetails also adds fragment 11 after it.
            if (expandModeHasExpandImportedDetailsFlag || expandModeHasFilterWithImportedDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd10}{Environment.NewLine}";
            }
            if (expandModeHasFilterWithImportedDetailsFlag)
            {
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd11}{Environment.NewLine}";
            }

            // The caller's where part goes after the second flag block and before fragment 12.
            // GetByNumbers relies on this placement for its supplier and number conditions.
            if (!String.IsNullOrEmpty(SqlCmdWhere))
            {
                spCommandName += $"{SqlCmdWhere}{Environment.NewLine}";
            }

            spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd12}{Environment.NewLine}";

            // The status values are written into the text as integers joined with fragment 14 and
            // wrapped in fragments 13 and 15. The production-change clause below uses fragment 16
            // with the same separator and closing fragment.
            if (purStatusFilter != ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.None)
            {
                var purchaseRequestStatusValueCollection = purStatusFilter.ToPurchaseRequestStatusList();
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd13}{String.Join(ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd14, purchaseRequestStatusValueCollection.Select(sta => (int)sta))}{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd15}{Environment.NewLine}";
            }
            // The production-change filter is expanded through
            // ToPurchaseRequestProductionChangeList and, like the status filter, is added only
            // when it is not None.
            if (purProductionChangeFilter != ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter.None)
            {
                var purchaseRequestProductionChangeValueCollection = purProductionChangeFilter.ToPurchaseRequestProductionChangeList();
                spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd16}{String.Join(ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd14, purchaseRequestProductionChangeValueCollection.Select(prd => (int)prd))}{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd15}{Environment.NewLine}";
            }

            // The caller's tail goes after both filter clauses, and fragment 17 then closes the
            // text without a trailing newline.
            if (!String.IsNullOrEmpty(SqlCmd))
            {
                spCommandName += $"{SqlCmd}{Environment.NewLine}";
            }

            spCommandName += $"{ZalneBex.Enums.arhSP_PurchaseRequest.MakeGetPurchaseRequestSqlCmd17}";

            return spCommandName;
        }

        #endregion
    }
}

/*
 * Loads, saves and updates purchase request detail rows through a connection object, which
 * defaults to ConnexionManager.Default whenever none is passed. Read methods pick a stored
 * procedure name, or assemble SQL text from resource fragments, bind parameters and wrap the
 * resulting SP_DataTable in a PurchaseRequestDetail_Table. Every read keeps the data adapter it
 * obtained in one shared static field, and Save writes through whichever adapter the most recent
 * read left there, so a table should be saved before another read replaces that adapter. Queries
 * that take several ids go through an MSSQL id-list parameter and refuse any other connection
 * type. Most read methods log exceptions and return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;

namespace NormeLin.Base.PurchaseRequestDetail
{
    public static partial class PurchaseRequestDetail_Factory
    {
        /// <summary>
        /// Shared by every read method in this class and consumed by Save. It stays null until the
        /// first read, and each later read overwrites it.
        /// </summary>
        static DbDataAdapter da = null;

        /// <summary>
        /// Loads every detail row, letting the connection fill the shared adapter through the ref
        /// argument.
        /// </summary>
        public static PurchaseRequestDetail_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PurchaseRequestDetail_Table(cnxObject.GetSPAll("SP_Stock_PurchaseRequestDetail_GetAll", ref da));
        }

        /// <summary>
        /// Returns a table with the detail schema and no rows, and stores that call's adapter in
        /// the shared field.
        /// </summary>
        public static PurchaseRequestDetail_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PurchaseRequestDetail_Table(cnxObject.GetEmptyDataTable("SP_Stock_PurchaseRequestDetail_GetEmpty", ref da));
        }
        /// <summary>
        /// Returns null when purIds is null or empty, and also when any exception is logged,
        /// including the one thrown for a non-MSSQL connection with several ids.
        /// </summary>
        public static PurchaseRequestDetail_Table GetByPurchaseRequestIds(HashSet<int> purIds,ImportStatus detailImportStatus, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (purIds != null && purIds.Any()) 
                {
                    // A single id is bound as a plain int parameter, while a null here routes the
                    // set through an id-list parameter instead.
                    int? purId = purIds.Count() == 1 ? purIds.First() : null as int?;
                    string strCommand = "SP_Stock_PurchaseRequestDetail_GetAllByPurchaseRequestId";
                    // The braced block below is not governed by this if, so "S" is appended in
                    // both cases. One id therefore gives a name ending "IdWithIdsS", and several
                    // ids give one ending "IdSByArray".
                    if (purId != null) strCommand += "WithIds";
                    {
                        strCommand += "S";
                        if (purId == null) strCommand += "ByArray";
                    }
                    DbCommand dbCommand;
                    
                    if (cnxObject == null) cnxObject = ConnexionManager.Default;
                    dbCommand = cnxObject.GetCommand(strCommand);
                    // The import status is passed as its integer enum value and is bound whether
                    // one id or several are given.
                    cnxObject.AddIntParameter(dbCommand, "detailImportStatus", (int)detailImportStatus);
                    if (purId != null) cnxObject.AddIntParameter(dbCommand, "purId", purId.Value);
                    else
                    {

                        var connectionMsSql = (cnxObject as ConnectionMsSqlBase);
                        if (connectionMsSql != null) connectionMsSql.AddIdListParameter(dbCommand, purIds, "@purIds");
                        else throw new ArgumentOutOfRangeException("This method is only available for Mssql");
                    }
                    SP_DataTable dst = null;
                    // Replaces the shared adapter with this query's adapter, so a following Save
                    // targets the table returned here.
                    da = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dst);

                    // These columns are relaxed to accept nulls, so rows added later to the
                    // returned table can leave them empty.
                    dst.Columns["CUFValues"].AllowDBNull = true;
                    PurchaseRequestDetail_Table purTbl = new PurchaseRequestDetail_Table(dst);
                    dst.Columns["StockArticleName"].AllowDBNull = true;
                    dst.Columns["StaGUID"].AllowDBNull = true;
                    dst.Columns["StockArticleName"].AllowDBNull = true;
                    return purTbl;
                }
                return null;
            }
            catch (Exception e) { Log.WriteLog(e, ""); return null; }
        }

        /// <summary>
        /// Builds the command text from helper-produced parameter fragments rather than calling a
        /// stored procedure by name alone. Any failure is logged and yields null.
        /// </summary>
        public static PurchaseRequestDetail_Table GetForStockArticle(int cpyId, int staId, double Length, double? Width, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (cnxObject == null) cnxObject = ConnexionManager.Default;

                string strCommand = "SP_Stock_PurchaseRequestDetail_GetByStockArticleAndLengthAndWidth " +
                    GetInt(Properties.Resources.CPY_ID, false) +
                    GetInt(Properties.Resources.STA_ID, true) +
                    GetLength(true);
                // A null, zero or negative width leaves the width filter out entirely. The same
                // test guards the matching parameter below, so the text and the bindings stay in
                // step.
                if (Width != null && Width.Value > 0)
                    strCommand += GetWidth(true);

                strCommand += Environment.NewLine + GetInt(Properties.Resources.PUR_STATUS, true);
                var dbCommand = cnxObject.GetCommand(strCommand);
                cnxObject.AddIntParameter(dbCommand, Properties.Resources.STA_ID, staId);
                cnxObject.AddIntParameter(dbCommand, Properties.Resources.CPY_ID, cpyId);
                cnxObject.AddDoubleParameter(dbCommand, Properties.Resources.PUD_LENGTH, Length);
                if(Width != null && Width.Value > 0)
                    cnxObject.AddDoubleParameter(dbCommand, Properties.Resources.PUD_WIDTH, Width);
                SP_DataTable dst = null;
                da = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dst);
                PurchaseRequestDetail_Table purTbl = new PurchaseRequestDetail_Table(dst);
                return purTbl;
            }
            catch (Exception e) { Log.WriteLog(e, ""); return null; }
        }


        /// <summary>
        /// Returns null for a null or empty id set or after a logged exception. withPurInfo changes
        /// the procedure name, and the id count chooses between a single-id parameter and an id
        /// array.
        /// </summary>
        public static PurchaseRequestDetail_Table GetByIds(HashSet<int> pudIds,bool withPurInfo, ConnectionFlavorBase cnxObject = null)
        {       
            try
            {
                if (pudIds != null && pudIds.Any())
                {
                    // With exactly one id, pudId holds it, and the name gets no "Array_" segment.
                    // With several ids, pudId stays null and the name does get that segment.
                    int? pudId = pudIds.Count() == 1 ? pudIds.First() : null as int?;
                    var strCommand = string.Format(
                        "SP_Stock_PurchaseRequestDetail_GetAll{0}ByIds",
                        "WithPurInfo_".If(withPurInfo));
                    if (pudId != null)
                       strCommand += string.Format(
                        "{0}",
                        "WithPurInfo_".If(withPurInfo));
                    else
                        strCommand += string.Format(
                        "{0}Array_",
                        "WithPurInfo_".If(withPurInfo));
                    // Every variant of the procedure name ends in "GetString".
                    strCommand += "GetString";


                    if (cnxObject == null) cnxObject = ConnexionManager.Default;
                    var dbCommand = cnxObject.GetCommand(strCommand);
                    // The parameter name here must match the single-id or array form chosen for
                    // the name above.
                    if (pudId != null)
                        cnxObject.AddIntParameter(dbCommand, "@pudId", pudId.Value);
                    else
                    {

                        var connectionMsSql = (cnxObject as ConnectionMsSqlBase);
                        if (connectionMsSql != null) connectionMsSql.AddIdListParameter(dbCommand, pudIds, "@pudIds");
                        else throw new ArgumentOutOfRangeException("This method is only available for Mssql");
                    }

                    SP_DataTable dst = null;
                    da = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dst);
                    return new PurchaseRequestDetail_Table(dst);
                }
                return null;
            }
            catch (Exception e) { Log.WriteLog(e); return null; }
        }

        /// <summary>
        /// Assembles an ad-hoc SQL batch from resource scripts and lists open purchase requests for
        /// an article. It is optionally narrowed by length, width and functional family, and
        /// grouped and numbered per article through a temp table. Any failure is logged and yields
        /// null.
        /// </summary>
        public static PurchaseRequestDetail_Table GetPurchaseRequestsByStockArticle(
            int companyId, 
            int stockArticleId, 
            double length,
            double width,
            int? functionalFamilyId, 
            PurchaseRequestByStockArticleExpandMode expandMode,
            ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                string strConditionOrdering = "";
                string strConditionAvailable = "";
                string colsSelect = "";

                // With the CUF flag set, the query joins table customization data and uses the
                // availability script that includes customization defaults. Otherwise the plain
                // availability script is used.
                if (expandMode.HasFlag(PurchaseRequestByStockArticleExpandMode.CUF))
                {
                    strConditionOrdering = @"
                            left join TCD_TableCustomizationData toCd with(nolock) on toCd.TCU_ID = toC.TCU_ID
                            ";

                    strConditionAvailable = Properties.Resources.STOCKARTICLE_CUFDEFAULTSAVAILABLEPUR;
                }
                else
                {
                    colsSelect = "";

                    strConditionAvailable = Properties.Resources.STOCKARTICLE_AVAILABLEPUR;
                }

                // Length and width only filter when an article id is given. For example,
                // stockArticleId 0 with length 120 adds neither the length column nor its
                // parameter.
                bool usestaId = stockArticleId > 0;
                bool withLength = usestaId && length > 0;
                bool withWidth = usestaId && width > 0;
                string colsOrder ="";
                {
                    if (usestaId) colsOrder += "\narticles.StaId,";
                    if (withLength) colsOrder += "\narticles.PurLength,";
                    if (withWidth) colsOrder += "\narticles.PurWidth,";
                }
                // A null family id makes this lifted comparison false, so null and non-positive
                // ids both skip the family filter.
                if (functionalFamilyId > 0) colsOrder += "\narticles.FffId,";

                // The pieces are concatenated in a fixed order: availability script, temp table
                // drop, optional join, per-group row numbering into tmpRn, ordering columns, then
                // the final joins. colsOrder follows the numbering fragment directly, so
                // reordering these pieces changes the generated SQL.
                string strCommand = Environment.NewLine
                    + strConditionAvailable 
                    + Properties.Resources.SQL_Drop_TmpTable_PurRequestStock
                    + strConditionOrdering
                    + dstFn.FunctionEnumerableSequencePerGroup("articles", "StaId,PurLength,PurWidth,FffId", ",PUD_ID Asc", "tmpRn")
                    + colsOrder
                    + "from tmpRn t Inner join PUR_Purchase pur with (nolock) on t.PUD_ID = pur.PUR_ID Inner join STA_StockArticle as sa with (nolock) on sa.STA_ID = t.StaId "
                    + colsSelect
                    + Environment.NewLine;

                DbCommand dbCommand;
                
                if (cnxObject == null) cnxObject = ConnexionManager.Default;
                dbCommand = cnxObject.GetCommand(strCommand);
                // The two status values are fixed at 1 and 2 and are bound under names that
                // suggest to-do and partially done requests.
                cnxObject.AddIntParameter(dbCommand, "PurchaseRequestToDo", 1);
                cnxObject.AddIntParameter(dbCommand, "PurchaseRequestPartialyDone", 2);
                // These parameters are added only under the same conditions that put their columns
                // into colsOrder, so each bound value has a matching reference in the text.
                if (usestaId)
                {
                    cnxObject.AddIntParameter(dbCommand, "stockArticleId", stockArticleId);
                    if (withLength) cnxObject.AddDoubleParameter(dbCommand, "length", length);
                    if (withWidth) cnxObject.AddDoubleParameter(dbCommand, "width", width);
                }
                if (functionalFamilyId > 0) cnxObject.AddIntParameter(dbCommand, "functionalFamilyId", functionalFamilyId);
                cnxObject.AddIntParameter(dbCommand, "companyId", companyId);

                    SP_DataTable dst = null;
                    da = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dst);
                return new PurchaseRequestDetail_Table(dst);
            }
            catch (Exception e) { Log.WriteLog(e, ""); return null; }
        }
        #region basic methods to data access

        /// <summary>
        /// Removes every detail row through the delete-all procedure.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("SP_Stock_PurchaseRequestDetail_DeleteAll");
        }
        /// <summary>
        /// Returns the row count reported by the count procedure.
        /// </summary>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {

            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("SP_Stock_PurchaseRequestDetail_GetCount");
        }
        /// <summary>
        /// Writes the table's changes through the shared adapter. If no read has run yet, that
        /// adapter is still null.
        /// </summary>
        public static void Save(PurchaseRequestDetail_Table tblPurchaseRequestDetail, ConnectionFlavorBase cnxObject = null)
        {

            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(da, tblPurchaseRequestDetail);
        }

        /// <summary>
        /// Deletes all details of one purchase request and returns what the connection's DeleteById
        /// reports.
        /// </summary>
        public static int DeleteByPurchaseRequestId(int purchaseRequestId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.DeleteById("SP_Stock_PurchaseRequestDetail_DeleteAllByPurchaseRequestId", "purId", purchaseRequestId);
        }
        #endregion

      

        /// <summary>
        /// Reports true only when at least one row was updated. A logged exception, including the
        /// non-MSSQL rejection, yields false.
        /// </summary>
        public static bool SetProcessed(HashSet<int> pudIds, ConnectionFlavorBase cnxObject = null)
        {
            try { return GetSetProcessedCommand(pudIds, cnxObject).ExecuteNonQuery() > 0; } catch (Exception e) { Log.WriteLog(e); return false; }
        }

        #region GetSetProcessedCommand
        /// <summary>
        /// Builds the command that marks the given details as processed, without executing it. It
        /// throws directly for a non-MSSQL connection because this method has no catch.
        /// </summary>
        public static DbCommand GetSetProcessedCommand(HashSet<int> pudIds,ConnectionFlavorBase cnxObject = null)
        {

            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            var strCommand = "SP_Stock_PurchaseRequestDetail_Update_FlgProcessedByIds";
            var dbProcessed = cnxObject.GetCommand(strCommand);
            if (cnxObject is ConnectionMsSqlBase) (cnxObject as ConnectionMsSqlBase).AddIdListParameter(dbProcessed, pudIds, "@pudIds");
            else throw new ArgumentOutOfRangeException("This method is only available for Mssql");
            // The flag is set to 1, and the processing date is the local time at which the command
            // is built, not when it is executed.
            cnxObject.AddIntParameter(dbProcessed, "@pudFlgProcessed", 1);
            cnxObject.AddDateTimeParameter(dbProcessed, "@pudDateProcessed", DateTime.Now);
            int? usrId;
            // The user id parameter starts from CurrentCompany.ID when that id is positive, and is
            // null otherwise.
            if (CurrentCompany.ID>0)
                usrId = CurrentCompany.ID;
            else usrId = null;
            // A parametred MSSQL connection overrides that value with its own UsrId, so its user
            // takes precedence over the company-based value.
            if (cnxObject is ParametredConnectionMsSql) usrId = (cnxObject as ParametredConnectionMsSql).UsrId;
            cnxObject.AddIntParameter(dbProcessed, "@usrId", usrId);
            return dbProcessed;
        }
        #endregion
        #region RenumberPurchaseRequestDetails
        /// <summary>
        /// Renumber purchase request details
        /// </summary>
        /// <param name="purId">Purchase request Id</param>
        /// <param name="cnxObject">Connection object</param>
        public static void RenumberPurchaseRequestDetails(int purId, ConnectionFlavorBase cnxObject = null)
        {

            // Runs the row-number update procedure for one purchase request and ignores the
            // affected-row count.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            var strCommand = "SP_Stock_PurchaseRequestDetail_UpdateRowNumber";
            var dbCommandUpdate = cnxObject.GetCommand(strCommand);
            
            cnxObject.AddIntParameter(dbCommandUpdate, "purId", purId);
            cnxObject.ExecDbCommandNonQuery(dbCommandUpdate);
        }
        #endregion
        #region SetPositiveRowNumbers
        /// <summary>
        /// Set positive row numbers
        /// </summary>
        /// <param name="purId">Purchase request Id</param>
        /// <param name="cnxObject">Connection object</param>
        public static void SetPositiveRowNumbers(int purId, ConnectionFlavorBase cnxObject = null)
        {

            // Runs the procedure named for setting positive row numbers on one purchase request,
            // and ignores the affected-row count.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            var strCommand = "SP_Stock_PurchaseRequestDetail_SetPositiveRowNumbersWithPurId";
            var dbCommandUpdate = cnxObject.GetCommand(strCommand);
            cnxObject.AddIntParameter(dbCommandUpdate, "purId", purId);
            cnxObject.ExecDbCommandNonQuery(dbCommandUpdate);
        }
        #endregion
        #region DeleteByIds

        /// <summary>
        /// Deletes all purchase request details with the given Ids
        /// </summary>
        /// <param name="pudIds">List of pur request detail ids</param>
        /// <param name="cnxObject">Connection object</param>
        /// <returns>Number of affected rows</returns>
        public static int DeleteByIds(HashSet<int> pudIds, ConnectionFlavorBase cnxObject = null)
        {
            // Defaults the connection here so that the command is built and executed on the same
            // connection.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            var dbCommand = GetDeleteByIdsCommand(pudIds, cnxObject);
            return cnxObject.ExecDbCommandNonQuery(dbCommand);
        }

        /// <summary>
        /// Return the command which deletes all purchase request details with the given Ids
        /// </summary>
        /// <param name="booIds">List of pur request detail ids</param>
        /// <param name="cnxObject">Connection object</param>
        /// <returns>Command to be executed</returns>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> booIds, ConnectionFlavorBase cnxObject = null)
        {
            // A null id set makes ToArray throw ArgumentNullException, and nothing in this method
            // catches it.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            var connectionMsSql = (cnxObject as ConnectionMsSqlBase);
            if (connectionMsSql != null)
                return connectionMsSql.GetDeleteByIdsCommand("SP_Stock_PurchaseRequestDetail_DeleteByIds", "pudIds", booIds.ToArray());
            else throw new ArgumentOutOfRangeException("This method is only available for Mssql");
        }
        #endregion

    }
}

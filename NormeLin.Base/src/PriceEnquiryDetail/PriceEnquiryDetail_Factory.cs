/*
 * Loads, counts, deletes, saves and re-statuses PRICE_ENQUIRY_DETAIL rows through a
 * ConnectionFlavorBase, which falls back to ConnexionManager.Default when none is passed. Each
 * id-set loader picks its stored procedure by the size of the set. A single id uses the _BY_<key>
 * procedure with an int parameter, and several ids use _BY_<key>_IDENTIFIER_SET with an id-list
 * parameter that only an MS SQL connection can add. The loaders either pass the shared static _da
 * by ref or assign it from the call, and Save writes through whatever _da holds at that moment. A
 * table should therefore be saved before another load replaces the adapter. The id-set loaders,
 * the delete-by-ids methods and the status update log their exceptions and return null or -1
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.PriceEnquiryDetail
{
    public static class PriceEnquiryDetail_Factory
    {
        #region Static fields

        /// <summary>
        /// This field is static, so it is shared by every caller of this class, and the last load
        /// to set it decides which adapter Save uses.
        /// </summary>
        private static DbDataAdapter _da;

        #endregion
        
        #region GET

        /// <summary>
        /// Loads the whole detail table and leaves the adapter of this load in _da.
        /// </summary>
        public static PriceEnquiryDetail_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiryDetail_Table(cnxObject.GetSPAll("PRICE_ENQUIRY_DETAIL", ref _da));
        }

        /// <summary>
        /// Loads only the rows whose PEND_ID equals the given id, and replaces _da with the adapter
        /// of this query.
        /// </summary>
        public static PriceEnquiryDetail_Table GetById(int idPriceEnquiryDetail, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiryDetail_Table(cnxObject.GetSPById("PRICE_ENQUIRY_DETAIL", "PEND_ID", idPriceEnquiryDetail, ref _da));
        }

        /// <summary>
        /// Returns a table with no rows, obtained through GetEmptyDataTable. It replaces _da like
        /// the other loaders.
        /// </summary>
        public static PriceEnquiryDetail_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiryDetail_Table(cnxObject.GetEmptyDataTable("PRICE_ENQUIRY_DETAIL", ref _da));
        }

        /// <summary>
        /// Returns all PriceEnquiryDetails related to given PriceEnquiry Ids (EAGER LOADING)
        /// </summary>
        /// <param name="penIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns>The PriceEnquiryDetail_Table</returns>
        public static PriceEnquiryDetail_Table GetByPriceEnquiryIds(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dataTable = null;

            // typedId holds the id only when the set has exactly one element. For {42} it is 42,
            // and for {3, 7}, an empty set or null it is null.
            var typedId = penIds?.Count == 1 ? penIds.First() as int? : null;

            try
            {
                // A null or empty set skips the database entirely and falls through to return
                // null.
                if (penIds != null && penIds.Any())
                {
                    // For {42} this builds "[schema].API_GET_PRICE_ENQUIRY_DETAIL_BY_PEN_ID". For
                    // {3, 7} it builds
                    // "[schema].API_GET_PRICE_ENQUIRY_DETAIL_BY_PEN_IDENTIFIER_SET".
                    var implementation =
                        "[" + cnxObject.SchemaName + "]." + "API_GET_PRICE_ENQUIRY_DETAIL_BY_" +
                        (typedId != null ? "PEN_ID" : "PEN_IDENTIFIER_SET");

                    var command = cnxObject.GetCommand(implementation);

                    if (typedId != null)
                    {
                        // A single id works on any connection flavour, because only an int
                        // parameter is needed.
                        cnxObject.AddIntParameter(command, "@in_PEN_ID", typedId.Value); 
                    }
                    else if (cnxObject is ConnectionMsSqlBase msSqlCnxObject)
                    {
                        msSqlCnxObject.AddIdListParameter(command, penIds, "@in_PEN_IDENTIFIER_SET");
                    }
                    else
                    {
                        // This exception is thrown inside the try, so it is logged below and the
                        // caller receives null.
                        throw new ArgumentOutOfRangeException("Expecting MS SQL connection to feed list of ids to API");
                    }

                    // This overwrites the shared adapter, so a later Save goes through this
                    // procedure's adapter.
                    _da = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);

                    return new PriceEnquiryDetail_Table(dataTable);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

            // Null here means either empty input or a logged failure, and callers cannot tell the
            // two apart from the result.
            return null;
        }

        /// <summary>
        /// Works like GetByPriceEnquiryIds, but filters on the detail's own PEND_ID.
        /// </summary>
        public static PriceEnquiryDetail_Table GetByIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dataTable = null;

            var typedId = pendIds?.Count == 1 ? pendIds.First() as int? : null;

            try
            {
                if (pendIds != null && pendIds.Any())
                {
                    var implementation =
                        "[" + cnxObject.SchemaName + "]." + "API_GET_PRICE_ENQUIRY_DETAIL_BY_" +
                        (typedId != null ? "PEND_ID" : "PEND_IDENTIFIER_SET");

                    var command = cnxObject.GetCommand(implementation);

                    if (typedId != null)
                    {
                        cnxObject.AddIntParameter(command, "@in_PEND_ID", typedId.Value); 
                    }
                    else if (cnxObject is ConnectionMsSqlBase msSqlCnxObject)
                    {
                        // Passes a new HashSet copied from pendIds, not the caller's set itself.
                        msSqlCnxObject.AddIdListParameter(command, new HashSet<int>(pendIds), "@in_PEND_IDENTIFIER_SET");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Expecting MS SQL connection to feed list of ids to API");
                    }

                    _da = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);

                    return new PriceEnquiryDetail_Table(dataTable);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

            return null;
        }

        /// <summary>
        /// Returns all PriceEnquiryDetails that reference one of the specified PurchaseRequestDetailIds
        /// (EAGER LOADING)
        /// </summary>
        /// <param name="pudIds">The identifiers of purchase request details on which to restrict load</param>
        /// <param name="cnxObject"></param>
        /// <returns>The PriceEnquiryDetail_Table</returns>
        public static PriceEnquiryDetail_Table GetByPurchaseRequestIds(HashSet<int> pudIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dataTable = null;

            var typedId = pudIds?.Count == 1 ? pudIds.First() as int? : null;

            try
            {
                if (pudIds != null && pudIds.Any())
                {
                    var implementation =
                        "[" + cnxObject.SchemaName + "]." + "API_GET_PRICE_ENQUIRY_DETAIL_BY_" +
                        (typedId != null ? "PUD_ID" : "PUD_IDENTIFIER_SET");

                    var command = cnxObject.GetCommand(implementation);

                    if (typedId != null)
                    {
                        cnxObject.AddIntParameter(command, "@in_PUD_ID", typedId.Value); 
                    }
                    else if (cnxObject is ConnectionMsSqlBase msSqlCnxObject)
                    {
                        msSqlCnxObject.AddIdListParameter(command, pudIds, "@in_PUD_IDENTIFIER_SET");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Expecting MS SQL connection to feed list of ids to API");
                    }

                    _da = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);

                    return new PriceEnquiryDetail_Table(dataTable);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

            return null;
        }

        #endregion
        #region DELETE

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // This wipes the PRICE_ENQUIRY_DETAIL table named here.
            cnxObject.DeleteAll("PRICE_ENQUIRY_DETAIL");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The count is taken from the detail table.
            return cnxObject.GetRowCount("PRICE_ENQUIRY_DETAIL");
        }

        #endregion
        #region SAVE

        public static void Save(PriceEnquiryDetail_Table tblPriceEnquiryDetail, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Writes back through the shared _da, so the outcome depends on which load ran last.
            cnxObject.SaveTable(_da, tblPriceEnquiryDetail);
        }

        #endregion

        #region DELETE BY ID(S)

        /// <summary>
        /// Returns DbCommand to delete all PriceEnquiryDetail rows in PRICE_ENQUIRY_DETAIL with PEND_ID in particular values
        /// </summary>
        /// <param name="penIds">Collection of ids to yield</param>
        /// <param name="cnxObject"></param>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            // A null or empty set returns null without building a command.
            if (penIds != null && penIds.Any())
            {
                try
                {
                    // The id list is read as a table with an Id column, so the delete matches each
                    // PEND_ID listed in the parameter.
                    string text = @"delete from PRICE_ENQUIRY_DETAIL where PRICE_ENQUIRY_DETAIL.PEND_ID in (select Id from @in_PEND_IDENTIFIER_SET);";

                    var cmd = cnxObject.GetCommand(text);

                    if (cnxObject is ConnectionMsSqlBase msSqlCnxObject)
                    {
                        msSqlCnxObject.AddIdListParameter(cmd, penIds, "@in_PEND_IDENTIFIER_SET");
                    }
                    else
                    {
                        // This exception is caught in the same method, so a connection that is not
                        // MS SQL yields a logged error and a null command.
                        throw new ArgumentOutOfRangeException("Expecting MS SQL connection to feed list of ids to API");
                    }

                    return cmd;
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes all price enquiry details with PEND_IDs in penIds
        /// </summary>
        /// <param name="penIds">Collection of ids to yield</param>
        /// <param name="cnxObject"></param>
        /// <returns>Number of rows affected if outcome is sure, -1 if outcome could not be determined</returns>
        public static int DeleteByIds(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            try
            {
                // The command comes from GetDeleteByIdsCommand, so the same MS SQL and non-empty
                // set requirements apply.
                var cmd = GetDeleteByIdsCommand(penIds, cnxObject);
                return cnxObject.ExecDbCommandNonQuery(cmd);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

            // Only an exception reaches this line, and it has already been logged.
            return -1;
        }

        #endregion

        #region Logic workflows

        /// <summary>
        /// Make up clean slate for recapitulative operations like PR creation
        /// </summary>
        /// <param name="pendIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns>Rows affected or -1 if outcome UNCLEAR</returns>
        public static int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            // Chooses between the single-id form and the set form, in the same way as the loaders.
            var typedId = pendIds?.Count == 1 ? pendIds.First() as int? : null;

            try
            {
                if (pendIds != null && pendIds.Any())
                {
                    // For {42} the text becomes "update PRICE_ENQUIRY_DETAIL set
                    // PRICE_ENQUIRY_DETAIL.STA_ID  = @introduced_STA_ID where PEND_ID =
                    // @in_PEND_ID;". For several ids, the where clause reads from
                    // @in_PEND_IDENTIFIER_SET.
                    var text = "update PRICE_ENQUIRY_DETAIL set";

                    text += typedId != null ? " PRICE_ENQUIRY_DETAIL.STA_ID " : " PRICE_ENQUIRY_DETAIL.STA_ID ";

                    text += " = @introduced_STA_ID";

                    text += " where";

                    if (typedId != null)
                    {
                        text += " PEND_ID = @in_PEND_ID";
                    }
                    else
                    {
                        text += " PEND_ID in (select Id from @in_PEND_IDENTIFIER_SET)";
                    }

                    text += ";";

                    var cmd = cnxObject.GetCommand(text);

                    // Every matched row gets the fixed STA_ID value 2, whatever its current
                    // status.
                    cnxObject.AddIntParameter(cmd, "@introduced_STA_ID", 2);

                    if (typedId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@in_PEND_ID", typedId.Value); 
                    }
                    else if (cnxObject is ConnectionMsSqlBase msSqlCnxObject)
                    {
                        // Like GetByIds, this passes a copy of the caller's set to the id-list
                        // parameter.
                        msSqlCnxObject.AddIdListParameter(cmd, new HashSet<int>(pendIds), "@in_PEND_IDENTIFIER_SET");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Expecting MS SQL connection to feed list of ids to API");
                    }
                    
                    return cnxObject.ExecDbCommandNonQuery(cmd);
                }

                // -1 covers null or empty input, an unsupported connection and any failure; failures
                // are logged. It does not mean zero rows.
                return -1;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return -1;
            }
        }

        #endregion
    }
}

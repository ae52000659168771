/*
 * Reads, saves and deletes rows of the Stock_Movement table through a ConnectionFlavorBase and
 * wraps each result set in a StockMovement_Table. Every reader either calls a stored procedure or
 * builds a parameterised SQL string with optional filter clauses, then fills an SP_DataTable and
 * stores the returned data adapter in one static field shared by all methods. Save writes through
 * whichever adapter the latest read left there, so a table should be saved before another read
 * replaces that adapter. UpdateStockMovementsPriceWithPMP chains procedures: it asks which
 * movements need a price, groups them, calls GetPMP for each group's reference movements and
 * pushes the prices back with spUpd_StockMovement_Price.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static ValvoNia.Base.Extensions.EnumExtensions;

namespace NormeLin.Base.StockMovement
{
    /// <summary>
    /// Every method falls back to ConnexionManager.Default when no connection is passed, except
    /// GetByIds, which falls back to ConnexionManager.PlmMain; methods that pass ids in a list
    /// parameter need a ConnectionMsSqlBase.
    /// </summary>
    public static class StockMovement_Factory
    {
        /// <summary>
        /// Overwritten by every read, including the GetPMP calls made while updating prices, and
        /// later handed to SaveTable by Save; there is one adapter for the whole class, not one per
        /// table.
        /// </summary>
        private static DbDataAdapter da;

        public static StockMovement_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The adapter is passed by ref so the call can replace it, and Save then uses it for
            // this table.
            return new StockMovement_Table(cnxObject.GetSPAll("spLkp_StockMovement_All", ref da));
        }

        /// <summary>
        /// Retourne une liste d'items
        /// </summary>
        /// <param name="idStockMovement">Identifiant du mouvement de stock</param>
        public static StockMovement_Table GetById(int idStockMovement, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Returns a table rather than a single row; it is empty when no movement has this id.
            return new StockMovement_Table(cnxObject.GetSPById("spLkp_StockMovement_ById", "@StmId", idStockMovement, ref da, ""));
        }

        /// <summary>
        /// Has no try/catch, so a failed query or a non-SQL connection reaches the caller as an
        /// exception instead of a null result.
        /// </summary>
        public static StockMovement_Table GetByIds(HashSet<int> mvtIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;

            string request = "select * from [Stock_Movement]" + Environment.NewLine;
            request += "WHERE STM_ID IN (SELECT ID from @IdList)" + Environment.NewLine;

            // The ids are sent as one list parameter read through SELECT ID from @IdList, so the
            // SQL text stays the same whatever the number of ids.
            DbCommand cmd = cnxObject.GetCommand(request);
            if (cnxObject is ConnectionMsSqlBase conn)
            {
                conn.AddIdListParameter(cmd, mvtIds, "IdList");
            }
            else
            {
                throw new ArgumentOutOfRangeException("La connection n'est pas Sql");
            }

            // The adapter is taken from this ad hoc select, so a later Save applies changes
            // against the command built here.
            da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            return new StockMovement_Table(dt);
        }

        /// <summary>
        /// Gives a table with the movement schema and no rows, ready to be filled and passed to
        /// Save.
        /// </summary>
        public static StockMovement_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null, string tableName = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            StockMovement_Table stmTable = new StockMovement_Table(cnxObject.GetEmptyDataTable("spGet_EmptyStockMovement", ref da));
            // A null, empty or whitespace-only name keeps whatever table name the procedure
            // returned.
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                stmTable.GetDataTable().TableName = tableName;
            }

            return stmTable;
        }

        /// <summary>
        /// Builds the WHERE clause from the arguments: only the article filter is always present
        /// and each nullable argument adds one AND condition. Errors are logged and turn into a
        /// null return.
        /// </summary>
        public static StockMovement_Table GetByStockArticleId(int staId, int? cpyId, DateTime? startDateTime, DateTime? endDateTime, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            SP_DataTable dt = null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                string request = "SELECT *" + Environment.NewLine;
                request += "FROM [dbo].[Stock_Movement]" + Environment.NewLine;
                request += "WHERE" + Environment.NewLine;
                request += "(STM_STA_ID = @StaId)" + Environment.NewLine;
                // For example staId 7, cpyId 2 and only endDateTime give WHERE (STM_STA_ID =
                // @StaId) AND (STM_CPY_ID = @CpyId) AND (STM_MVT_DATETIME <= @MaxDateTime).
                if (cpyId.HasValue)
                {
                    request += " AND (STM_CPY_ID = @CpyId)";
                }
                if (startDateTime.HasValue)
                {
                    request += " AND (STM_MVT_DATETIME >= @MinDateTime)";
                }
                if (endDateTime.HasValue)
                {
                    request += " AND (STM_MVT_DATETIME <= @MaxDateTime)";
                }
                // Sorting by STM_ID gives rows in id order, not in movement date order.
                request += Environment.NewLine + "order by STM_ID";

                cmd = cnxObject.GetCommand(request);
                cnxObject.AddIntParameter(cmd, "@StaId", staId);
                cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
                // Date parameters are added only when their clause was added, keeping the
                // command's parameters in step with the SQL text.
                if (startDateTime.HasValue == true)
                {
                    cnxObject.AddParameter(cmd, "@MinDateTime", System.Data.DbType.DateTime, startDateTime);
                }
                if (endDateTime.HasValue == true)
                {
                    cnxObject.AddParameter(cmd, "@MaxDateTime", System.Data.DbType.DateTime, endDateTime);
                }

                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            }
            catch (Exception ex)
            {
                // Any error, including one from the query itself, is logged and the caller gets
                // null, not an empty table.
                Log.WriteLog(ex);
                return null;
            }

            return new StockMovement_Table(dt);
        }

        /// <summary>
        /// Filters active movements of the given articles with the optional criteria of
        /// stockMovementFilter. An empty or null article set throws before the try; every later
        /// error, including a non-SQL connection or a null filter, is logged and gives null.
        /// </summary>
        public static StockMovement_Table GetStockMovements(IStockMovementFilter stockMovementFilter, HashSet<int> staIds, ConnectionFlavorBase cnxObject = null)
        {
            // gestion erreur
            if (staIds == null || staIds.Any() == false)
            {
                throw new ArgumentNullException("La liste des articles est nulle ou vide.");
            }
            SP_DataTable dt = null;

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                string request = "SELECT *" + Environment.NewLine;
                request += "FROM [dbo].[Stock_Movement]" + Environment.NewLine;

                // ajout eventuel de la jointure pour la derniere origine de reaction (document/entree de travail)
                if (stockMovementFilter.WithOriginDetails == true)
                {
                    // The left join adds the columns of the view's last origin record; the
                    // ORD_ORD_ID condition added below then keeps only rows whose joined origin is
                    // an external document, which also drops movements without any joined origin.
                    request += "LEFT JOIN lsv_Stock_Movement_LastMovementOriginDetails ON lsv_Stock_Movement_LastMovementOriginDetails.ORD_STM_ID = STM_ID" + Environment.NewLine;
                }
                request += "WHERE" + Environment.NewLine;
                request += "STM_STA_ID IN (SELECT ID from @IdList)" + Environment.NewLine;
                // The status value is written into the SQL as its integer, so only movements with
                // the Active status are read.
                request += "AND STM_STATUS = " + (int)StockMovementStatus.Active + Environment.NewLine;
                if (stockMovementFilter.WithOriginDetails == true)
                {
                    request += "AND ORD_ORD_ID = " + (int)StockMovementOrigin.ExternalDocument + Environment.NewLine;
                }

                // Each clause starts with AND because the WHERE already holds the article and
                // status conditions; criteria that are null or not above zero add nothing.
                string filter = string.Empty;
                if (stockMovementFilter.CompanyId != null && stockMovementFilter.CompanyId > 0)
                {
                    filter = "AND STM_CPY_ID = @CpyId";
                }
                if (stockMovementFilter.StartDate != null)
                {
                    filter += " AND STM_MVT_DATETIME >= @MinDateTime";
                }
                if (stockMovementFilter.EndDate != null)
                {
                    filter += " AND STM_MVT_DATETIME <= @MaxDateTime";
                }
                if (string.IsNullOrEmpty(stockMovementFilter.TrackingName) == false)
                {
                    // The tracking name goes through LIKE, so any wildcards it holds are used as
                    // patterns.
                    filter += " AND STM_TRACKING_NAME like @TrackingName";
                }
                if (stockMovementFilter.StorageId != null && stockMovementFilter.StorageId > 0)
                {
                    filter += " AND STM_STR_ID = @StorId";
                }
                if (stockMovementFilter.LocationId != null && stockMovementFilter.LocationId > 0)
                {
                    filter += " AND STM_LOC_ID = @LocId";
                }

                // When none of the three type flags is set, no type clause is added and movements
                // of all types are returned.
                if (stockMovementFilter.WithInputMovements == true ||
                    stockMovementFilter.WithInventoryMovements == true ||
                    stockMovementFilter.WithOutputMovements == true)
                {
                    string typeFilter = string.Empty;
                    if (stockMovementFilter.WithInputMovements == true)
                    {
                        // Type and origin values are written as the text GetDescription gives for
                        // each enum value, unlike the status, which uses the integer cast.
                        typeFilter = "(STM_TYPE = " + StockMovementType.Input.GetDescription() + " AND STM_ORIGIN <> " + StockMovementOrigin.OriginalInventory.GetDescription() + ")";
                    }
                    if (stockMovementFilter.WithOutputMovements == true)
                    {
                        typeFilter += string.IsNullOrEmpty(typeFilter) ? string.Empty : " OR ";
                        typeFilter += "(STM_TYPE = " + StockMovementType.Output.GetDescription() + " AND STM_ORIGIN <> " + StockMovementOrigin.OriginalInventory.GetDescription() + ")";
                    }
                    if (stockMovementFilter.WithInventoryMovements == true)
                    {
                        typeFilter += string.IsNullOrEmpty(typeFilter) ? string.Empty : " OR ";
                        typeFilter += "(STM_ORIGIN = " + StockMovementOrigin.OriginalInventory.GetDescription() + ")";
                    }
                    // The alternatives are joined by OR inside one pair of brackets; for example
                    // Input and Inventory give AND ((STM_TYPE = input AND STM_ORIGIN <> original
                    // inventory) OR (STM_ORIGIN = original inventory)), so original inventory
                    // movements are counted only by the inventory flag.
                    filter += " AND (" + typeFilter + ")";
                }

                if (string.IsNullOrEmpty(filter) == false)
                {
                    request += filter + Environment.NewLine;
                }

                request += "order by STM_ID";

                // Parameters are added under the same conditions that produced their clauses, so a
                // clause never names a parameter that was not added.
                var cmd = cnxObject.GetCommand(request);
                if (stockMovementFilter.CompanyId != null && stockMovementFilter.CompanyId > 0)
                {
                    cnxObject.AddIntParameter(cmd, "@CpyId", stockMovementFilter.CompanyId);
                }
                if (stockMovementFilter.StartDate != null)
                {
                    cnxObject.AddDateTimeParameter(cmd, "@MinDateTime", stockMovementFilter.StartDate);
                }
                if (stockMovementFilter.EndDate != null)
                {
                    cnxObject.AddDateTimeParameter(cmd, "@MaxDateTime", stockMovementFilter.EndDate);
                }
                if (string.IsNullOrEmpty(stockMovementFilter.TrackingName) == false)
                {
                    cnxObject.AddStringParameter(cmd, "@TrackingName", stockMovementFilter.TrackingName);
                }
                if (stockMovementFilter.StorageId != null && stockMovementFilter.StorageId > 0)
                {
                    cnxObject.AddIntParameter(cmd, "@StorId", stockMovementFilter.StorageId);
                }
                if (stockMovementFilter.LocationId != null && stockMovementFilter.LocationId > 0)
                {
                    cnxObject.AddIntParameter(cmd, "@LocId", stockMovementFilter.LocationId);
                }
                ConnectionMsSqlBase conn;
                conn = cnxObject as ConnectionMsSqlBase;
                if (conn != null)
                {
                    // The article ids are passed as a list parameter, which only the SQL Server
                    // connection supports.
                    conn.AddIntListParameter(cmd, "@IdList", staIds);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                }

                // Both extra false arguments are passed here as in GetPMP and the price update;
                // the filled table comes back through dt.
                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                return new StockMovement_Table(dt);
            }
            catch (Exception ex)
            {
                // This catch also receives the ArgumentOutOfRangeException thrown for a non-SQL
                // connection, so that case also ends in null.
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// recupere les mvt en stock à partir de la liste des id des mvt en stock
        /// </summary>
        public static StockMovement_Table GetStockMovementsByMovId(HashSet<int> movIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            SP_DataTable dt = null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                // The bracketed left join keeps a movement even when it has no origin document,
                // leaving the document columns null, while the inner join on Stock_Article drops
                // movements whose article row does not exist.
                var request = @"select doc_DID,
                stm.* ,
                STA_REF_INTERNE,
                STA_DESIGNATION,
                doc_PARTNER_REF_EXT,
                dbo.LeadingZeros(doc_number, 5) as DocRef
                from stock_Movement stm
                left join (Stock_OriginDoc ord
                inner join doc_Data doc
                on ord.ORD_DOC_ID=doc.doc_DID) on stm.STM_ID=ord.ORD_STM_ID
                inner join Stock_Article sta
                on stm.STM_STA_ID=sta.STA_ID
                WHERE" + Environment.NewLine;
                // This WHERE closes the text that ends with the WHERE keyword just above.
                request += "STM_ID IN (SELECT ID from @IdList)" + Environment.NewLine;

                request += "order by STM_ID";

                cmd = cnxObject.GetCommand(request);
                // A non-SQL connection throws here, and the catch below turns that into a logged
                // null result.
                if (cnxObject is ConnectionMsSqlBase conn)
                {
                    conn.AddIdListParameter(cmd, movIds, "IdList");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                }

                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new StockMovement_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Methode qui recupère la liste des mouvements du stock à partir de la liste des id de tracking.
        /// </summary>
        /// <param name="trkIds">list des Ids de tracking</param>
        /// <param name="startDateTime">date mini de mouvement</param>
        /// <param name="endDateTime">date maxi de mouvement</param>
        public static StockMovement_Table GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // The first date condition opens the clause with WHERE and the second with AND;
                // the tracking condition then uses AND or WHERE by the same rule.
                string filter = string.Empty;

                string request = "select * from Stock_Movement sm" + Environment.NewLine;

                if (startDateTime != null)
                {
                    filter += string.IsNullOrEmpty(filter) == false ? "AND" : "WHERE";
                    filter += " STM_MVT_DATETIME >= @MinDateTime" + Environment.NewLine;
                }

                if (endDateTime != null)
                {
                    filter += string.IsNullOrEmpty(filter) == false ? "AND" : "WHERE";
                    filter += " STM_MVT_DATETIME <= @MaxDateTime" + Environment.NewLine;
                }

                if (string.IsNullOrEmpty(filter) == false)
                {
                    request += filter + Environment.NewLine;
                }

                // recup list des Id de Stock_Movement à par du tracking list ID
                request += (string.IsNullOrEmpty(filter) == false ? "AND" : "WHERE") + " STM_TRACKING_ITM_ID in (select trk_itm_id from Stock_Article_Tracking_Data where DORREVIK_TRK_ID in (select id from @IdList))" + Environment.NewLine;

                DbCommand cmd = cnxObject.GetCommand(request);

                if (cnxObject is ConnectionMsSqlBase conn)
                {
                    conn.AddIdListParameter(cmd, trkIds, "IdList");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                }

                // Date parameters are added only when the matching condition exists in the SQL
                // text.
                if (startDateTime != null)
                {
                    cnxObject.AddParameter(cmd, "@MinDateTime", DbType.DateTime, startDateTime);
                }

                if (endDateTime != null)
                {
                    cnxObject.AddParameter(cmd, "@MaxDateTime", DbType.DateTime, endDateTime);
                }

                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new StockMovement_Table(dt);
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Methode qui récupère la liste des mouvements du stock à partir de la liste des id delivery_detail.
        /// </summary>
        /// <param name="dldIds">list des Ids de delivery_detail</param>
        public static StockMovement_Table GetStockMovementsByDeliveryDetailIds(HashSet<int> dldIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            ConnectionMsSqlBase conn;
            SP_DataTable dt = null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            try
            {
                // Both joins are inner joins, so a movement appears once for each delivery detail
                // of its document that is in the list, with that detail's dld_did, and movements
                // without a document are not returned.
                string request = @"select dld_did, sm.* 
                from Stock_Movement sm
                join doc_Data doc
                on sm.STM_DOC_ID=doc.doc_DID
                Join doc_Delivery_Detail dld
                on doc.doc_DID=dld.dld_doc_id
                WHERE dld_did IN (SELECT ID from @IdList)";

                cmd = cnxObject.GetCommand(request);
                conn = cnxObject as ConnectionMsSqlBase;
                if (conn != null)
                {
                    // The list is attached with AddIntListParameter and the parameter name with
                    // its @, the same call GetStockMovements uses.
                    conn.AddIntListParameter(cmd, "@IdList", dldIds);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                }

                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new StockMovement_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads movements with article tracking columns for a set of movement ids; a null or empty
        /// set returns null without any query, and errors are logged and give null.
        /// </summary>
        public static StockMovement_Table GetByIdsForDelete(HashSet<int> stmIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                if (stmIds?.Any() == true)
                {
                    // stmIds is known to hold at least one id here, so stmId is set exactly when
                    // the set has one element.
                    int? stmId = stmIds != null && stmIds.Count == 1 ? stmIds.First() : (int?)null;

                    // With one id, rows are filtered by STM_ID through a scalar parameter. With
                    // several ids, the values are compared with STM_ID through the id list.
                    string from = "STM_STA_ID";
                    string where = "STM_ID";

                    // Placeholder 0 is the movement's article column used in both article joins;
                    // placeholder 1 is the WHERE clause, chosen from stmId.
                    string request = string.Format(@"SELECT stm.*, vitm.ITM_ID, trk.DORREVIK_TRK_ID FROM STOCK_MOVEMENT stm
                                                               LEFT JOIN dbo.Stock_article sta on {0} = sta.STA_ID
									                           LEFT JOIN dbo.V_ITEM_SERIAL_MVT_REACTION vitm on {0} = vitm.STA_ID
                                                               LEFT JOIN Stock_Article_Tracking_Data trk on vitm.ITM_ID=trk.DORREVIK_TRK_ITM_ID
                                                               {1}", from, (stmId.HasValue == true) ? "WHERE " + where + "=@StmId" : "WHERE " + where + " IN (SELECT ID from @IdList)");

                    cmd = cnxObject.GetCommand(request);
                    if (stmId.HasValue == true)
                    {
                        // The single-id path needs no list parameter and so works on any
                        // connection; only the several-id path needs ConnectionMsSqlBase.
                        cnxObject.AddIntParameter(cmd, "@StmId", stmId.Value);
                    }
                    else
                    {
                        if (cnxObject is ConnectionMsSqlBase conn)
                        {
                            conn.AddIdListParameter(cmd, stmIds, "IdList");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                        }
                    }

                    da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                    return new StockMovement_Table(dt);
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Removes every row of Stock_Movement through the connection, not only those loaded in a
        /// table.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.DeleteAll("Stock_Movement");
        }

        /// <summary>
        /// Returns the connection's row count for the whole Stock_Movement table.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return cnxObject.GetRowCount("Stock_Movement");
        }

        /// <summary>
        /// Sauvegarde de la table
        /// </summary>
        /// <param name="tblStockMovement">Table à sauvegarder</param>
        public static void Save(StockMovement_Table tblStockMovement, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Uses the adapter from the latest read made by this class, so the table must come
            // from that read and no other read may run between.
            cnxObject.SaveTable(da, tblStockMovement);
        }

        /// <summary>
        /// Retourne le PMP dans une table Stock_Movement
        /// </summary>
        public static StockMovement_Table GetPMP(List<IStockMovement> stockMovementList, ConnectionFlavorBase cnxObject = null)
        {
            string request;
            List<PmpRequest> paramList;

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // An empty table is returned when the list is null or empty or when the procedure
            // fails, so callers can iterate the result without a null check.
            StockMovement_Table stockMovementTable = new StockMovement_Table();

            if (stockMovementList != null && stockMovementList.Any())
            {
                try
                {
                    SP_DataTable normeLinTable = null;

                    request = "spGet_PMP";
                    paramList = new List<PmpRequest>();
                    // Movements for which IsEquivalent is true with one already listed are sent
                    // once; for example three movements where two are equivalent send two
                    // requests.
                    foreach (IStockMovement stockMovement in stockMovementList)
                    {
                        if (paramList.Any(x => x.IsEquivalent(stockMovement)) == false)
                        {
                            paramList.Add(new PmpRequest(stockMovement));
                        }
                    }
                    DbCommand cmd = cnxObject.GetCommand(request);
                    if (cnxObject is ConnectionMsSqlBase conn)
                    {
                        // All requests go to spGet_PMP in one table-valued parameter, so one call
                        // serves the whole list.
                        conn.AddIntIntIntDatetimeListParameter(cmd, "@ParamsList", paramList);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                    }
                    // This also replaces the shared adapter, so a Save after GetPMP works with
                    // this procedure's adapter.
                    da = cnxObject.GetSPTableEtDataAdapter(cmd, ref normeLinTable, false, false);

                    if (normeLinTable != null)
                    {
                        stockMovementTable = new StockMovement_Table(normeLinTable);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged with the extra arguments and swallowed; the caller then
                    // gets the empty table built above.
                    Log.WriteLog(ex, "", "", false);
                }
            }

            return stockMovementTable;
        }

        /// <summary>
        /// MAJ des prix des mouvements via pmp
        /// </summary>
        public static void UpdateStockMovementsPriceWithPMP(List<IStockMovement> movementList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Starts empty so that UpdatePricesWithPMP is skipped when the local read below fails
            // or finds nothing.
            StockMovement_Table stockMovementToUpdateList = new StockMovement_Table();
            // On recupere la liste des mouvements que l on doit mettre à jour.
            GetStockMovementsToUpdate();
            if (stockMovementToUpdateList != null && stockMovementToUpdateList.Any())
            {
                UpdatePricesWithPMP();
            }

            // Local function that fills stockMovementToUpdateList in the enclosing method; it must
            // run before UpdatePricesWithPMP, which reads that list.
            void GetStockMovementsToUpdate()
            {
                // A null or empty movement list runs only the reduce procedure, without the list
                // parameter; otherwise all three procedures run in one batch with the movements
                // passed in.
                bool hasMovements = movementList?.Any() ?? false;
                try
                {
                    SP_DataTable dataTable = null;
                    var request = string.Empty;
                    if (hasMovements == true)
                    {
                        // T-SQL lets the first statement of a batch call a procedure without EXEC,
                        // which is why only the later calls carry it.
                        request += "spGet_StockMovement_ToCreate_PMP;";
                    }

                    request += "EXEC spGet_StockMovement_ToUpdate_PMP_Reduce";
                    if (hasMovements == true)
                    {
                        request += ";EXEC spGet_StockMovement_ToUpdate_PMP_Recall";
                    }
                    request += ";";
                    var cmd = cnxObject.GetCommand(request);
                    if (hasMovements == true)
                    {
                        var conn = cnxObject as ConnectionMsSqlBase;
                        if (conn != null)
                        {
                            // Each movement becomes a request built from its article id, company
                            // id and movement time; unlike GetPMP, these requests are not
                            // deduplicated.
                            conn.AddIntIntIntDatetimeListParameter(cmd, "@ParamsList", movementList.Select(stm => new PmpRequest(stm.StockArticleId, stm.CompanyId, stm.MvtDateTime)));
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                        }
                    }
                    // The batch's result comes back in dataTable; on failure the error is logged
                    // and the list stays empty.
                    da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable, false, false);

                    if (dataTable != null)
                    {
                        stockMovementToUpdateList = new StockMovement_Table(dataTable);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                }
            }

            // Groups the movements by computation group, reads the PMP of each group's reference
            // movements and writes that price into every movement that follows the reference.
            void UpdatePricesWithPMP()
            {
                // Group indices are expected to arrive contiguous: a group index that reappears
                // after another makes convertDictionary.Add throw, and rows with index 0 or a null
                // index stay in the first dictionary, which is never added to convertDictionary,
                // so they get no price.
                int groupIdx = 0;
                Dictionary<int, List<int>> referenceIdDictionary = new Dictionary<int, List<int>>();
                Dictionary<int, Dictionary<int, List<int>>> convertDictionary = new Dictionary<int, Dictionary<int, List<int>>>();

                List<int> directReferenceIdList = new List<int>();

                // On recupere les liste des mvt convertie à partir d'un mvt de réference
                foreach (StockMovement_Row stockMovementRow in stockMovementToUpdateList)
                {
                    // On regroupe les mvt qui se suivent 
                    if (groupIdx != stockMovementRow.ComputationGroupIdx.ToInt32(0))
                    {
                        // A null group index counts as 0 through ToInt32(0).
                        groupIdx = stockMovementRow.ComputationGroupIdx.ToInt32(0);
                        referenceIdDictionary = new Dictionary<int, List<int>>();

                        convertDictionary.Add(stockMovementRow.ComputationGroupIdx.ToInt32(0), referenceIdDictionary);
                    }

                    // On recupere les mvt de reference ,c'est à dire les mvt d'entré pour chaque groupe de mvt
                    if (stockMovementRow.ComputationMovementOrder.ToInt32(0) == 1)
                    {
                        // A row with movement order 1 opens a new list keyed by its own STM_ID; a
                        // duplicate reference id within a group makes Add throw.
                        directReferenceIdList = new List<int>();
                        referenceIdDictionary.Add(stockMovementRow.STM_ID.ToInt32(0), directReferenceIdList);
                    }

                    // The reference row also enters its own list, so it is updated too. For
                    // example group 1 with ids 10 (order 1), 11, 12 (order 1), 13 gives {10: [10,
                    // 11], 12: [12, 13]}.
                    directReferenceIdList.Add(stockMovementRow.STM_ID.ToInt32(0));
                }

                // Pour chaque mouvement direct pour récuperer son prix unitair (qui est le pmp calculé)
                foreach (int referenceId in convertDictionary.Keys)
                {
                    // The loop variable is a group index; only the reference ids of that group are
                    // sent, as StockMovement objects carrying just an Id. GetPMP catches its own
                    // errors and then returns an empty table, which leaves that group without
                    // updates.
                    StockMovement_Table sourceStockMovementTable = GetPMP(convertDictionary[referenceId].Keys.Select(x => new Jalvavel.Logic.Objects.Stock.StockMovement() { Id = x }).ToList<IStockMovement>(), cnxObject);
                    List<PmpUpdate> paramList = new List<PmpUpdate>();

                    foreach (StockMovement_Row stockMovementRow in sourceStockMovementTable)
                    {
                        // Each returned row must have the STM_ID of one of this group's
                        // references, or the lookup throws KeyNotFoundException, which is not
                        // caught in this method.
                        foreach (int convertegChild in convertDictionary[referenceId][stockMovementRow.STM_ID.ToInt32(0)])
                        {
                            // Every movement of the reference's list gets the reference's
                            // STM_PRICE_UNIT, with a null price read as 0.
                            paramList.Add(new PmpUpdate(convertegChild, stockMovementRow.STM_PRICE_UNIT.ToDouble(0)));
                        }
                    }

                    if (paramList != null && paramList.Any())
                    {
                        try
                        {
                            string request = "spUpd_StockMovement_Price";
                            DbCommand cmd = cnxObject.GetCommand(request);
                            var conn = cnxObject as ConnectionMsSqlBase;
                            if (conn != null)
                            {
                                conn.AddIntIntIntFloatListParameter(cmd, "@ParamsList", paramList);
                            }
                            else
                            {
                                throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
                            }
                            // Each group is written in its own call, and a failure is logged so
                            // the following groups are still processed.
                            cnxObject.ExecDbCommandNonQuery(cmd, false);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value given by the connection's DeleteByIds; a null set throws from ToArray
        /// before any call is made.
        /// </summary>
        public static int DeleteByIds(HashSet<int> stmIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            if (cnxObject is ConnectionMsSqlBase conn)
            {
                // Rows are matched on STM_ID in Stock_Movement, using the ids copied into an
                // array.
                return conn.DeleteByIds("Stock_Movement", "STM_ID", stmIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("La connexion n'est pas SQL.");
            }
        }
    }
}

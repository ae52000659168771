/*
 * Static data-access helpers for the Plm handling records: each call builds a stored-procedure
 * command on a connection (ConnexionManager.PlmMain unless one is given) and either fills an
 * SP_DataTable, wraps it in a Handling_Table or runs a non-query. The static adapter da is
 * replaced by most table reads, and Save writes through whichever adapter was stored last, so a
 * table is saved through the adapter of the most recent read. The workshop-loading path starts in
 * GetProducedHandlingProcessing, which finds processing ids whose prospect quantity exceeds the
 * loaded quantity. GetViewFeedbackManTable turns those ids into feedback rows, and
 * CreateProcessingMonitorManForHandlingFabjob copies each row's remaining quantity into its input
 * quantity and saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace NormeLin.Plm.Handling
{
    public static class Handling_Factory
    {
        #region private Fields Declaration

        /// <summary>
        /// Adapter shared by every method of the class: GetAll and GetEmptyTable pass it by ref,
        /// other reads assign it, and Save hands it to SaveTable, so any read between loading and
        /// saving a table changes which adapter Save uses.
        /// </summary>
        private static DbDataAdapter da;

        #endregion

        /// <summary>
        /// Get Table
        /// </summary>
        /// <returns></returns>
        public static Handling_Table GetAll()
        {
            return new Handling_Table(ConnexionManager.PlmMain.GetSPAll("Plm_Handling_GetAll", ref da));
        }

        /// <summary>
        /// Get Empty Table
        /// </summary>
        /// <returns></returns>
        public static Handling_Table GetEmptyTable()
        {
            return new Handling_Table(ConnexionManager.PlmMain.GetEmptyDataTable("Plm_Handling_GetEmptyTable", ref da));
        }

        /// <summary>
        /// Get empty table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static Handling_Table GetEmptyTable(ConnectionFlavorBase connection = null)
        {
            // A call with no argument binds to the parameterless overload above, because C#
            // prefers the overload without optional parameters, so this fallback only runs when
            // null is passed explicitly.
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            return new Handling_Table(connection.GetEmptyDataTable("Plm_Handling_GetEmptyTable", ref da));
        }

        /// <summary>
        /// GetHandlingAvailable
        /// </summary>
        /// <returns></returns>
        public static Handling_Table GetHandlingAvailable()
        {
            string sqlProc = "Plm_Handling_GetAvailableHandling";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlProc);
            SP_DataTable table = null;
            // The adapter is kept in da so that Save can later write back the wrapped table.
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table, false);

            return new Handling_Table(table);
        }

        /// <summary>
        /// Gets the handling available for rensaren.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        public static SP_DataTable GetHandlingAvailableForRensaren(ConnectionFlavorBase connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            string sqlProc = "Plm_Handling_GetAvailableHandlingForRensaren";
            DbCommand cmd = connection.GetCommand(sqlProc);
            SP_DataTable table = null;
            // Unlike GetHandlingAvailable, this returns the raw SP_DataTable, yet it still
            // replaces the shared adapter used by Save.
            da = connection.GetSPTableEtDataAdapter(cmd, out table, false);

            return table;
        }

        /// <summary>
        /// GetHandlingByMefId
        /// </summary>
        /// <returns></returns>
        public static Handling_Table GetHandlingByMefId(int mefId)
        {
            string sqlProc = "PLM_Handling_GetByMefId";
            // The id is written into the command text rather than added as a parameter, e.g. mefId
            // 5 gives "PLM_Handling_GetByMefId @MefId = 5" followed by a newline.
            sqlProc += " @MefId = " + mefId + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlProc);
            SP_DataTable table = null;
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

            return new Handling_Table(table);
        }

        /// <summary>
        /// Update Handling Value
        /// </summary>
        /// <returns></returns>
        public static void UpdateHandlingVal(int pcsId, int barPcsId, int wsId, int val = 1)
        {
            string sqlProc = "PLM_Handling_UpdValue";
            // All four values are formatted straight into the procedure text; val defaults to 1
            // when the caller omits it.
            sqlProc += string.Format(" @HanVal = {0} ", val) + System.Environment.NewLine;
            sqlProc += string.Format(" @PcsId = {0} , @PcsIdBarId = {1} , @WsId = {2} ", pcsId, barPcsId, wsId) + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlProc);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
        }

        /// <summary>
        /// Update Handling Value
        /// </summary>
        /// <param name="hanId"></param>
        /// <param name="val">take discount handling or not by updating handling val button</param>
        public static void UpdateHandlingVal(int hanId, int val = 1)
        {
            const string sqlProc = "PLM_Handling_UpdValue";
            // Targets one handling row by id, e.g. hanId 42 and val 0 give "PLM_Handling_UpdValue
            // @HanVal = 0 , @HanId = 42".
            string qry = $"{sqlProc} @HanVal = {val} , @HanId = {hanId}";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(qry);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
        }

        /// <summary>
        /// Supprimer les lignes dans la table handling
        /// associé à la liste des pcsId;
        /// </summary>
        /// <param name="processIdList"></param>
        /// <param name="connection"></param>
        public static void ClearHandlingFromPcsId(
            List<int> processIdList = null, ConnectionFlavorBase connection = null )
        {
            if ( connection == null )
                connection = ConnexionManager.PlmMain;

            // The ids are sent as one quoted comma-separated string, e.g. {3, 7} becomes
            // @PcsIdlist = '3,7'.
            string sqlProc = string.Concat("PLM_Handling_DeleteForPcsId", System.Environment.NewLine);
            // A null list is joined as an empty value, so the procedure receives an
            // empty id list.
            sqlProc = string.Concat(sqlProc, " @PcsIdlist = '", string.Join(",", processIdList ?? new List<int>()), "'", System.Environment.NewLine);

            DbCommand cmd = connection.GetCommand( sqlProc );
            SP_DataTable table = null;
            // The first procedure only returns the matching handling rows; the deletion itself
            // happens row by row below, and this read also replaces da.
            da = connection.GetSPTableEtDataAdapter(cmd, out table, false);

            // Each returned HAN_Id gets its own PLM_Handling_Delete command, so n matching rows
            // cost n + 1 round trips on the same connection.
            foreach (DataRow row in table.Rows)
            {
                sqlProc = string.Concat("PLM_Handling_Delete", System.Environment.NewLine);
                sqlProc = string.Concat(sqlProc, $" @HanId = {row["HAN_Id"]}", System.Environment.NewLine);

                DbCommand c = connection.GetCommand(sqlProc);
                connection.ExecDbCommandNonQuery(c);
            }
        }

        /// <summary>
        /// Delete all
        /// </summary>
        public static void DeleteAll()
        {
            const string sqlProc = "PLM_Handling_DeleteALL";
            // Removes every handling record through the connection's DeleteAll helper.
            ConnexionManager.PlmMain.DeleteAll(sqlProc);
        }

        /// <summary>
        /// Nombre d'enregistrement
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            // Row count comes from the PLM_Handling_Count procedure.
            return ConnexionManager.PlmMain.GetRowCount("PLM_Handling_Count");
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        public static void Save(Handling_Table tblHandling)
        {
            // Writes the table through the adapter held in da, which is the one from the latest
            // read by any method of this class.
            ConnexionManager.PlmMain.SaveTable(da, tblHandling);
        }

        /// <summary>
        /// Returns the distinct process ids in the first column for a bar, e.g. rows 5, 5, 9 give
        /// [5, 9]. It returns null, never an empty list, when nothing is found or an exception is
        /// caught and logged.
        /// </summary>
        public static List<int> GetPcsIdFromBar(int barPcsId)
        {
            try
            {
                const string sqlProc = "PLM_Handling_GetPcsIdFromBar";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlProc);
                // Unlike most calls in this class, the bar id is added as a typed parameter rather
                // than concatenated into the text.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@BarId", barPcsId);
                SP_DataTable table = null;
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table, false, false);

                if (table == null || table.Rows.Count == 0)
                    return null;

                return table.AsEnumerable().Select(dr => dr[0].ToInt32()).ToHashSet().ToList();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the loading workstation id from VB_Constant. It returns 0 when the query throws,
        /// after logging the exception.
        /// </summary>
        public static int GetHandlingLoadingWs(int cpyId, ConnectionMsSql connection = null)
        {
            int handlingLoadingWs = 0;

            if(connection == null)
                connection = ConnexionManager.PlmMain;

            string query = "SELECT VALUE FROM VB_Constant WHERE IdStr='PLM_WS_CHARGEMENT'";

            try
            {
                DbCommand cmd = connection.GetCommand(query);
                connection.AddIntParameter(cmd, "@CpyId", cpyId);
                // ExecuteScalar takes the first column of the first row, converted with 0 passed
                // as the fallback value.
                handlingLoadingWs = cmd.ExecuteScalar().ToInt32(0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return handlingLoadingWs;
        }

        public static Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Table GetViewFeedbackManTable(
            int cpyId, int handlingLoadingWs, HashSet<int> bradavanMefIds, ConnectionMsSql connection = null)
        {
            View_Feedback_Man_Table viewFeedbackManTable = null;

            // Handling processings that are still not fully loaded drive the feedback query; when
            // there are none, the method logs a warning and returns null instead of an empty
            // table.
            HashSet<int> procIds = GetProducedHandlingProcessing(cpyId, handlingLoadingWs, bradavanMefIds, connection);

            if (procIds != null && procIds.Count > 0)
            {
                Log.WriteLog(LogEventType.Warning, "Get processing to insert");

                // The collected process ids restrict the feedback rows fetched for this company
                // and workstation on the same connection.
                viewFeedbackManTable = View_Feedback_Man_Factory.GetForFormFeedbackManual( 
                    cpyId, handlingLoadingWs, -1, ProductionEntityType.Undefined, false, procIds,
                    false, connection);
            }
            else
                Log.WriteLog(LogEventType.Warning, "No process id to insert");

            return viewFeedbackManTable;
        }

        public static void CreateProcessingMonitorManForHandlingFabjob(
            int cpyId, int handlingLoadingWs, HashSet<int> bradavanMefIds, ConnectionMsSql connection = null)
        {
            // Builds the feedback rows from the database first; the overload below does the same
            // work on a table the caller already holds.
            View_Feedback_Man_Table vfmTable = GetViewFeedbackManTable(cpyId, handlingLoadingWs, bradavanMefIds, connection);

            if (vfmTable != null && vfmTable.Count > 0)
            {
                foreach (View_Feedback_Man_Row row in vfmTable)
                {
                    Log.WriteLog(
                        LogEventType.Warning,
                        $"Qty inserted ({row.NestingCuttingSheet}/{row.NestingBarIdt}) REMAINING_QTY = {row.REMAINING_QTY.ToInt32()}");

                    // Sets the input to the full remaining quantity, e.g. REMAINING_QTY 4 gives
                    // INPUT_QTY 4, so the saved entry loads everything still outstanding.
                    row.INPUT_QTY = row.REMAINING_QTY.ToInt32();
                }

                // Save only runs when the table reports pending changes after the loop.
                if (vfmTable.PendingChanges)
                {
                    Log.WriteLog(LogEventType.Warning, "Insert production entries for WORKSHOP_LOADING");
                    View_Feedback_Man_Factory.Save(vfmTable, connection);
                }
            }
            else
                Log.WriteLog(LogEventType.Warning, "No processing found");
        }

        public static void CreateProcessingMonitorManForHandlingFabjob(View_Feedback_Man_Table vfmTable)
        {
            if (vfmTable != null && vfmTable.Count > 0)
            {
                foreach (View_Feedback_Man_Row row in vfmTable)
                {
                    Log.WriteLog(
                        LogEventType.Warning,
                        $"Qty inserted ({row.NestingCuttingSheet}/{row.NestingBarIdt}) REMAINING_QTY = {row.REMAINING_QTY.ToInt32()}");

                    // Same remaining-to-input copy as the overload above, applied to the caller's
                    // rows.
                    row.INPUT_QTY = row.REMAINING_QTY.ToInt32();
                }

                if (vfmTable.PendingChanges)
                {
                    Log.WriteLog(LogEventType.Warning, "Insert production entries for WORKSHOP_LOADING");
                    // Saves through the connection carried by the table itself rather than a
                    // passed one.
                    View_Feedback_Man_Factory.Save(vfmTable, vfmTable.ConnectionObject);
                }
            }
            else
                Log.WriteLog(LogEventType.Warning, "No processing found");
        }


        /// <summary>
        /// Returns the distinct PcsIdWprId values whose prospect quantity is still above the loaded
        /// quantity. It returns null when the procedure yields no rows, no row qualifies, or an
        /// exception is caught and logged.
        /// </summary>
        public static HashSet<int> GetProducedHandlingProcessing(
            int cpyId, int handlingLoadingWs, HashSet<int> bradavanMefIds, ConnectionMsSql connection = null)
        {
            SP_DataTable viewFeedbackManSpTable = null;

            if (connection == null)
                connection = ConnexionManager.PlmMain;

            HashSet<int> handlingPcsIds = null;

            string query = "PLM_Handling_GetForWorkshopLoading";

            try
            {
                DbCommand cmd = connection.GetCommand(query);

                // The MEF id list is added only when it has entries; otherwise the procedure runs
                // without that parameter.
                if (bradavanMefIds != null && bradavanMefIds.Count > 0)
                    connection.AddIntListParameter(cmd, "@HandlingMefIdlist", bradavanMefIds);

                connection.AddIntParameter(cmd, "@CpyId", cpyId);
                connection.AddIntParameter(cmd, "@WsId", handlingLoadingWs);
                // CommandTimeout is in seconds, so this query may run for up to five minutes.
                cmd.CommandTimeout = 300;
                // To calculate remaining qty and set to input
                // Get loaded qty
                da = connection.GetSPTableEtDataAdapter(cmd, out viewFeedbackManSpTable, false, false);

                if (viewFeedbackManSpTable != null && viewFeedbackManSpTable.Rows.Count > 0)
                {
                    // Keeps only partly loaded processings, e.g. prospect 10 and loaded 6 is kept,
                    // while prospect 10 and loaded 10 is dropped.
                    DataRow[] rows = viewFeedbackManSpTable.Select("QTE_PROSPECT > QTE_LOADED");

                    if(rows.Length > 0)
                        handlingPcsIds = new HashSet<int>(rows.Select(dr => dr["PcsIdWprId"].ToInt32(0)));
                    else
                        Log.WriteLog( LogEventType.Warning, "QTE_LOADED > QTE_PROSPECT for all precessing Ids" );
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return handlingPcsIds;
        }
    }
}

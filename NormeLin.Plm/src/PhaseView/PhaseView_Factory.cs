/*
 * Loads a project's phase, assembly and drawing rows into an editable PhaseView_Table and writes
 * edits back to the database. GetByProjectId builds the query, fills the table through a data
 * adapter, keeps that adapter in a static field and gives it a stored-procedure update command.
 * Save reuses that adapter, so it must follow GetByProjectId, and it saves through whichever
 * adapter the latest load created.
 */
using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.PhaseView
{
    public static partial class PhaseView_Factory
    {
        #region sRequete

        public static string sRequeteDwgNamAssNamPceNamForProject(int iProject, ParamLancement level)
        {
            // Forwards to the full overload with fixed values for the remaining arguments.
            return sRequeteDwgNamAssNamPceNamForProject(iProject, -1, level, null, false, true, true);
        }

        #endregion sRequete
        
        private static System.Data.Common.DbDataAdapter _da;

        public static PhaseView_Table GetByProjectId(int iProject, ParamLancement level)
        {
            PhaseView_Table tblOut;

            string sReq = sRequeteDwgNamAssNamPceNamForProject(iProject, level);

            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sReq);

            SP_DataTable dt = null;

            // The helper fills dt through the ref argument and returns the adapter; keeping it in
            // _da is what lets Save write this table back later.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            // Clearing ReadOnly lets these columns be edited in the returned table's rows.
            dt.Columns["AssPhaseQuantity"].ReadOnly = false;
            dt.Columns["AssUniqueId"].ReadOnly = false;
            dt.Columns["Nest"].ReadOnly = false;
            dt.Columns["Flat"].ReadOnly = false;
            dt.Columns["AssQuantity"].ReadOnly = false;
            dt.Columns["AssName"].ReadOnly = false;
            dt.Columns["PhaseNameDrawingNumber"].ReadOnly = false;
            dt.Columns["DrawingNameAndIndex"].ReadOnly = false;

            PrepareUpdate(_da);

            // Caps these two text columns at 16 characters, so assigning a longer string to a row
            // throws.
            dt.Columns["PhaseName"].MaxLength = 16;
            dt.Columns["Drawing"].MaxLength = 16;
            
            tblOut = new PhaseView_Table(dt);

            return tblOut;
        }

        private static void PrepareUpdate(System.Data.Common.DbDataAdapter da)
        {
            // Attaches an update command only when the adapter has none, so an existing one is
            // kept.
            if (da.UpdateCommand == null)
            {
                da.UpdateCommand = GetUpdateCommand();
            }
        }

        private static System.Data.Common.DbCommand GetUpdateCommand()
        {
            System.Data.Common.DbCommand cmd;

            string sReq = "aspSp_UpdateAssemblyInfoForPhaseAss";
            cmd = ConnexionManager.PlmMain.GetCommand(sReq);

            // Each parameter reads the row's Current version, so edited values are sent; only
            // these six columns reach the procedure.
            ConnexionManager.PlmMain.AddParameter(cmd, "@PhaseID", System.Data.DbType.Int32, "PhaseID", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@AssPhaseQuantity", System.Data.DbType.Int32, "AssPhaseQuantity", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@AssUniqueId", System.Data.DbType.Int32, "AssUniqueId", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@AssQuantity", System.Data.DbType.Int32, "AssQuantity", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@AssName", System.Data.DbType.String, "AssName", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PhaseNameDrawingNumber", System.Data.DbType.String, "PhaseNameDrawingNumber", System.Data.DataRowVersion.Current);

            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            return cmd;
        }

        public static void Save(PhaseView_Table tblPhaseView)
        {
            // Uses the adapter from the latest GetByProjectId; before any load _da is still null.
            ConnexionManager.PlmMain.SaveTable(_da, tblPhaseView);
        }
    }
}

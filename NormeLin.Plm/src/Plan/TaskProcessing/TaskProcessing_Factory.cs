/*
 * Loads and saves TASK_PROCESSING rows through the PlmMain connection. Each loader replaces the
 * shared static dbDataAdapter, and Save writes through that field. A table is therefore saved with
 * the adapter of the most recent load, so loading another table before saving changes which
 * adapter Save uses.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Plan.TaskProcessing
{
    public static class TaskProcessing_Factory
    {
        /// <summary>
        /// Shared by all callers and overwritten by GetAll, GetEmpty and GetByPlpId.
        /// </summary>
        private static DbDataAdapter dbDataAdapter;

        public static TaskProcessing_Table GetAll()
        {
            return new TaskProcessing_Table(ConnexionManager.PlmMain.GetSPAll("SELECT * FROM dbo.TASK_PROCESSING", ref dbDataAdapter));
        }
        public static TaskProcessing_Table GetEmpty()
        {
            string sql = "";

            DbCommand dbCommand;
            SP_DataTable _dataTable = null;
            sql += "SELECT * FROM TASK_PROCESSING ";
            // The always-false condition returns the column schema with no rows, which gives an
            // empty table to fill.
            sql += "WHERE  (0 = 1)";
            dbCommand = ConnexionManager.PlmMain.GetCommand(sql);

            dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref _dataTable);
            return new TaskProcessing_Table(_dataTable);
        }
        public static TaskProcessing_Table GetByPlpId(int plpId)
        {
            string sql = "";

            DbCommand dbCommand;
            SP_DataTable _dataTable = null;
            // Only the two link columns are returned, and filtering by plan goes through TASK_ITEM
            // on TSK_ID.
            sql += "SELECT dbo.TASK_PROCESSING.TSK_ID, dbo.TASK_PROCESSING.PCS_ID " + Environment.NewLine;
            sql += "FROM dbo.TASK_PROCESSING INNER JOIN" + Environment.NewLine;
            sql += "     dbo.TASK_ITEM ON dbo.TASK_PROCESSING.TSK_ID = dbo.TASK_ITEM.TSK_ID" + Environment.NewLine;
            sql += "WHERE (dbo.TASK_ITEM.PLP_ID = @plp_id)" + Environment.NewLine;

            dbCommand = ConnexionManager.PlmMain.GetCommand(sql);

            // plpId is bound as a typed parameter, not concatenated into the SQL.
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@plp_id", DbType.Int32, plpId);
            dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref _dataTable);
            return new TaskProcessing_Table(_dataTable);
        }
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("TASK_PROCESSING");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("TASK_PROCESSING");
        }
        public static void Save(TaskProcessing_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dbDataAdapter, table);
        }
    }
}

/*
 * Reads and writes the TASK_DWG table through ConnexionManager.PlmMain and wraps each result in a
 * TaskDwg_Table. Each read stores its data adapter in the shared static _dap, and Save writes
 * through that adapter, so a table should be saved after the read that produced it and before
 * another read replaces the adapter.
 */
namespace NormeLin.Plm.Plan.TaskDwg
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Common;

    /// <summary>
    /// Encapsule les données de la classe <see cref="TaskDwg"/> 
    /// </summary>
    public static class TaskDwg_Factory
    {
        #region fields
        /// <summary>
        /// Shared by all calls and overwritten by each read; it stays null until the first read, so
        /// a Save before any read passes null.
        /// </summary>
        static private DbDataAdapter _dap = null;
        #endregion fields

        #region GetSP method
        static public TaskDwg_Table GetAll()
            => new TaskDwg_Table(ConnexionManager.PlmMain.GetSPAll("TaskDwg_GetAll", ref _dap));

        static public TaskDwg_Table GetById(int iIdTaskDwg)
            => new TaskDwg_Table(ConnexionManager.PlmMain.GetSPById("TaskDwg_GetById", "", iIdTaskDwg, ref _dap, ""));

        static public TaskDwg_Table GetByDwg(int Dwg)
        {
            try
            {
                // Builds newline-separated text made of the procedure name, the parameter name and
                // an empty last line, which is passed to GetCommand.
                string sCommand = "TaskDwg_GetByDwg" + Environment.NewLine;
                sCommand += "@DWG_ID" + Environment.NewLine;
                sCommand += "" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sCommand);
                ConnexionManager.PlmMain.AddParameter(cmd, "DWG_ID", System.Data.DbType.Int32, Dwg);

                SP_DataTable dataTable = null;
                _dap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
                return new TaskDwg_Table(dataTable);
            }
            catch
            {
                // Any failure while building or running the query returns null instead of
                // throwing, unlike GetAll and GetById.
                return null;
            }
        }

        static public TaskDwg_Table GetByTask(int Task)
        {
            try
            {
                string sCmdSql = "TaskDwg_GetByTask" + Environment.NewLine;
                sCmdSql += "@TSK_ID" + Environment.NewLine;
                sCmdSql += "" + Environment.NewLine;
                DbCommand objCommand = ConnexionManager.PlmMain.GetCommand(sCmdSql);
                ConnexionManager.PlmMain.AddParameter(objCommand, "TSK_ID", System.Data.DbType.Int32, Task);
                SP_DataTable tbl = null;
                _dap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCommand, ref tbl);
                return new TaskDwg_Table(tbl);
            }
            catch
            {
                return null;
            }
        }
        #endregion GetSP method



        static public void DeleteAll() => ConnexionManager.PlmMain.DeleteAll("TASK_DWG");

        static public int NbEnregistrement()
            => ConnexionManager.PlmMain.GetRowCount("TASK_DWG");

        #region Save method
        /// <summary>
        /// Sends the table's changes through _dap, which holds the adapter of the latest read,
        /// whichever table that read was for.
        /// </summary>
        static public void Save(TaskDwg_Table tblTaskDwg)
            => ConnexionManager.PlmMain.SaveTable(_dap, tblTaskDwg);
        #endregion Save method
    }
}

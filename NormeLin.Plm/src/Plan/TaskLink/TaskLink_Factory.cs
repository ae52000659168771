/*
 * Loads and saves TASK_LINK rows as TaskLink_Table instances through ConnexionManager.PlmMain.
 * Each Get method builds a SQL command and receives a filled table. It also stores that command's
 * data adapter in the shared static _Adapter. Save later writes a table back through whichever
 * adapter the most recent Get call left there. A table should therefore be saved before another
 * Get call replaces the adapter.
 */
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Plan.TaskLink
{
    public static class TaskLink_Factory
    {
        /// <summary>
        /// Shared by all callers and overwritten by every Get method. It is null until the first
        /// Get call, so a Save before any load passes null to SaveTable.
        /// </summary>
        static DbDataAdapter _Adapter = null;

        /// <summary>
        /// Returns a table with the link columns and no rows, because WHERE 1 = 0 matches nothing.
        /// It still gives the column layout, and an adapter that later inserts can be saved
        /// through.
        /// </summary>
        public static TaskLink_Table GetEmpty()
        {
            string sQuery = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;          
            sQuery += "DECLARE @resourcetype int;" + System.Environment.NewLine;
            // Looks up one rsc_id by a fixed object_type rowguid. If no row matches, the subquery
            // leaves @resourcetype null.
            sQuery += "set @resourcetype = (select top 1 rsc_id from object_type where obj_rowguid = '8B0ED24C-8887-42ED-8151-E59D1EC80AE7');"  + System.Environment.NewLine;
            sQuery += "SELECT TAL_PRED_LAG, TSK_PID, TSK_NID, TAL_LNK_MOD, TS_FUSION_RECORD, TS_DATE_CREATE, TS_USER_CREATE, TS_COMPUTER_CREATE, TS_DATE_MODIFY, TS_USER_MODIFY, TS_COMPUTER_MODIFY, TS_RWU_CODE, TS_STATUS_CODE, TS_VALIDITY, TS_TOKEN_AUTH, TS_TOKEN_VERS, TS_USER_VERSION, TS_COMPUTER_VERS," + System.Environment.NewLine;
            // The resource columns are filled with constants here, so the empty table has the same
            // columns as the GetMyPrevious and GetMyNext results.
            sQuery += "@resourcetype as TS_RSC_TYPE, null as TS_RSC_ID, null as TS_RSC_VAL, TS_EDIT_RQ FROM TASK_LINK" + System.Environment.NewLine;
            sQuery += "WHERE 1 = 0" + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            _Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new TaskLink_Table(dt);
        }

        public static TaskLink_Table GetAll()
        {
            return new TaskLink_Table(ConnexionManager.PlmMain.GetSPAll("TASK_LINK", out _Adapter));
        }

        /// <summary>
        /// Returns links whose TSK_PID is tskId. Each is left-joined to
        /// REL_TASK_LINK_OTHER_CML(tskId) on the link's other end, TSK_NID. For tskId 5, link (5,
        /// 8) is returned with the h row where I = 8, or with null h columns if there is none.
        /// </summary>
        public static TaskLink_Table GetMyPrevious(int tskId)
        {
            string sQuery = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            sQuery += "SELECT ";
            sQuery += "TAL_PRED_LAG ,";
            sQuery += "TSK_PID ,";
            sQuery += "TSK_NID ,";
            sQuery += "TAL_LNK_MOD ,";
            sQuery += "TS_FUSION_RECORD ,";
            sQuery += "TS_DATE_CREATE ,";
            sQuery += "TS_USER_CREATE ,";
            sQuery += "TS_COMPUTER_CREATE ,";
            sQuery += "TS_DATE_MODIFY ,";
            sQuery += "TS_USER_MODIFY ,";
            sQuery += "TS_COMPUTER_MODIFY ,";
            sQuery += "TS_RWU_CODE ,";
            sQuery += "TS_STATUS_CODE ,";
            sQuery += "TS_VALIDITY ,";
            sQuery += "TS_TOKEN_AUTH ,";
            sQuery += "TS_TOKEN_VERS ,";
            sQuery += "TS_USER_VERSION ,";
            sQuery += "TS_COMPUTER_VERS ,";
            sQuery += "h.TS_RSC_TYPE ,";
            sQuery += "h.TS_RSC_ID, ";
            sQuery += "h.TS_RSC_VAL ,";
            sQuery += "TS_EDIT_RQ FROM TASK_LINK ";
            sQuery += "left join dbo.REL_TASK_LINK_OTHER_CML(@tskId) h ON TASK_LINK.TSK_NID = h.I ";
            sQuery += "WHERE TSK_PID = @tskId";          
            cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            // A single parameter serves both the function argument and the WHERE filter in the
            // query.
            ConnexionManager.PlmMain.AddParameter(cmd, "@tskId", DbType.Int32, tskId);
            _Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new TaskLink_Table(dt);
        }

        /// <summary>
        /// Mirrors GetMyPrevious with the ends swapped: it filters on TSK_NID = tskId and joins on
        /// TSK_PID. For tskId 5, link (3, 5) is returned with the h row where I = 3.
        /// </summary>
        public static TaskLink_Table GetMyNext(int tskId)
        {

            string sQuery = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            sQuery += "SELECT ";
            sQuery += "TAL_PRED_LAG ,";
            sQuery += "TSK_PID ,";
            sQuery += "TSK_NID ,";
            sQuery += "TAL_LNK_MOD ,";
            sQuery += "TS_FUSION_RECORD ,";
            sQuery += "TS_DATE_CREATE ,";
            sQuery += "TS_USER_CREATE ,";
            sQuery += "TS_COMPUTER_CREATE ,";
            sQuery += "TS_DATE_MODIFY ,";
            sQuery += "TS_USER_MODIFY ,";
            sQuery += "TS_COMPUTER_MODIFY ,";
            sQuery += "TS_RWU_CODE ,";
            sQuery += "TS_STATUS_CODE ,";
            sQuery += "TS_VALIDITY ,";
            sQuery += "TS_TOKEN_AUTH ,";
            sQuery += "TS_TOKEN_VERS ,";
            sQuery += "TS_USER_VERSION ,";
            sQuery += "TS_COMPUTER_VERS ,";
            sQuery += "h.TS_RSC_TYPE ,";
            sQuery += "h.TS_RSC_ID, ";
            sQuery += "h.TS_RSC_VAL ,";
            sQuery += "TS_EDIT_RQ FROM TASK_LINK ";
            sQuery += "left join dbo.REL_TASK_LINK_OTHER_CML(@tskId) h ON TASK_LINK.TSK_PID = h.I ";
            sQuery += "WHERE TSK_NID = @tskId";          
            cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@tskId", DbType.Int32, tskId);
            _Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new TaskLink_Table(dt);
        }

        /// <summary>
        /// Returns every link whose TPL_PID belongs to a TASK_PLAN with the given PLP_PID. The
        /// inner join drops links with no matching plan. The TS_RSC_* columns are not selected, so
        /// this table has fewer columns than the other loads.
        /// </summary>
        public static TaskLink_Table GetByPlpId(int plpId)
        {
            string sQuery = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;           
            sQuery += "SELECT TASK_LINK.TAL_PRED_LAG, TASK_LINK.TSK_PID, TSK_NID, TAL_LNK_MOD, TASK_LINK.TS_FUSION_RECORD, TASK_LINK.TS_DATE_CREATE, TASK_LINK.TS_USER_CREATE, TASK_LINK.TS_COMPUTER_CREATE, TASK_LINK.TS_DATE_MODIFY, TASK_LINK.TS_USER_MODIFY, TASK_LINK.TS_COMPUTER_MODIFY, TASK_LINK.TS_RWU_CODE, TASK_LINK.TS_STATUS_CODE, TASK_LINK.TS_VALIDITY, TASK_LINK.TS_TOKEN_AUTH, TASK_LINK.TS_TOKEN_VERS, TASK_LINK.TS_USER_VERSION, TASK_LINK.TS_COMPUTER_VERS, TASK_LINK.TS_EDIT_RQ ";
            sQuery += "FROM TASK_LINK Inner Join TASK_PLAN On TASK_PLAN.TPL_PID = TASK_LINK.TPL_PID ";
            sQuery += "WHERE (((TASK_PLAN.PLP_PID) = @plpId ))";
            cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@plpId", DbType.Int32, plpId);
            _Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new TaskLink_Table(dt);
        }

        public static void DeleteAll()
        {
            // Removes every TASK_LINK row through the connection manager, with no filter.
            ConnexionManager.PlmMain.DeleteAll("TASK_LINK");
        }

        public static int NbEnregistrement()
        {
            // Passes the name "NbTASK_LINK" rather than the table name to GetRowCount.
            return ConnexionManager.PlmMain.GetRowCount("NbTASK_LINK");
        }

        public static void Save(TaskLink_Table tblTaskLink)
        {
            // Writes the table's changes through _Adapter, which belongs to whichever Get call ran
            // last, not necessarily the one that loaded this table.
            ConnexionManager.PlmMain.SaveTable(_Adapter, tblTaskLink);
        }
    }
}

/*
 * Reads and writes employee mood rows, either through stored procedures on a given connection (the
 * default one when none is passed) or through inline SQL. Every read method and Save share one
 * static data adapter: each read replaces it, so Save writes back through the adapter of the most
 * recent read, and a table should be saved before another read runs. The date-range query always
 * runs on the PlmMain connection. SaveTodayEmployeeMood writes directly with a REPLACE statement
 * instead of going through the adapter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using Jalvavel.Processes.Api.Model.Enums;

namespace NormeLin.Base.EmployeeMood
{
    public static class EmployeeMood_Factory
    {

        /// <summary>
        /// Assigned by whichever read ran last; Save uses it as is, so it must be non-null and
        /// belong to the table being saved.
        /// </summary>
        private static DbDataAdapter adapter;

        public static EmployeeMood_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new EmployeeMood_Table(cnxObject.GetSPAll(S.SQL.MON.EmployeeMood.MON_EMPLOYEE_MOOD_SELECT, ref adapter));
        }

        public static EmployeeMood_Table GetByEmpId(int idEmployeeMood, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new EmployeeMood_Table(cnxObject.GetSPById(S.SQL.MON.EmployeeMood.MON_EMPLOYEE_MOOD_SELECT_BY_ID, S.SQL.MON.EmployeeMood.EMP_ID, idEmployeeMood, ref adapter, ""));
        }

        /// <summary>
        /// Builds a parameterised query for one employee; BETWEEN includes both the start and end
        /// dates. It uses PlmMain rather than the default connection, and it replaces the shared
        /// adapter.
        /// </summary>
        public static EmployeeMood_Table GetMoodByEmployeeAndDateRange(int empId, DateTime startDate, DateTime endDate)
        {
            var comment = new StringBuilder();
            DbCommand cmd;
            var dt = (SP_DataTable)null;
            comment.AppendLine("SELECT EMP_ID,EMD_DAT,EMD_MOOD FROM professionnel.EMD_EMPLOYEE_MOOD");
            comment.AppendLine("WHERE EMP_ID = @EMP_ID ");
            comment.AppendLine("AND EMD_DAT BETWEEN @STARTDATE AND @ENDDATE");

            cmd = ConnexionManager.PlmMain.GetCommand(comment.ToString());
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@EMP_ID", empId);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@ENDDATE", endDate);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@STARTDATE", startDate);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new EmployeeMood_Table(dt);
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.DeleteAll("deleteAllMon_EMD");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return cnxObject.GetRowCount("selectNbEnregistrementMon_EMD");
        }

        public static void Save(EmployeeMood_Table tblEmployeeMood, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.SaveTable(adapter, tblEmployeeMood);
        }

        /// <summary>
        /// Compares only the date part of EMD_DAT with today, so a row stored at any time today
        /// matches. If building or running the command throws, the exception is logged and the
        /// method returns dt, which stays null unless the fetch had already filled it.
        /// </summary>
        public static DataTable GetTodayEmployeeMood(int empId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            var dt = (SP_DataTable)null;

            try
            {
                var Prm = "SELECT * FROM professionnel.EMD_EMPLOYEE_MOOD WHERE EMP_ID = @EmpId AND Date(EMD_DAT) = Date(@DAT);" +
                          "SET @msg = NULL";

                cmd = cnxObject.GetCommand(Prm);
                cnxObject.AddDateTimeParameter(cmd, "DAT", System.DateTime.Today);
                cnxObject.AddIntParameter(cmd, "EmpId", empId);
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return dt;
        }

        public static bool SaveTodayEmployeeMood(int empId, int mood, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Rejects a mood that is not a defined value of the EmployeeMood enum, then rejects
            // any negative value.
            if (!Enum.IsDefined(typeof(Jalvavel.Processes.Api.Model.Enums.EmployeeMood), mood))
                throw new ArgumentOutOfRangeException("mood");
            
            if (mood < 0) 
                throw new ArgumentOutOfRangeException("mood");

            // REPLACE INTO inserts the row, or deletes and reinserts a row that collides on a
            // unique key, so whether a second call on the same day overwrites or adds a row
            // depends on the table's keys.
            const string prm = "REPLACE INTO professionnel.EMD_EMPLOYEE_MOOD " +
                       "(`EMP_ID`, `EMD_DAT`, `SCD_ID_CREA` , `USR_ID_CREA`, `EMD_DAT_CREA`, `EMD_DAT_MODIF`, `EMD_MOOD`)" +
                        "VALUES (@empId,@day,@companyId,@userId,@datChange,@datChange,@mood);";

            cmd = cnxObject.GetCommand(prm);

            cnxObject.AddIntParameter(cmd, "empId", empId);
            cnxObject.AddIntParameter(cmd, "mood", mood);
            cnxObject.AddDateTimeParameter(cmd, "day", System.DateTime.Today);
            cnxObject.AddDateTimeParameter(cmd, "datChange", System.DateTime.Now);

            // companyId gets the current company's ID when it is positive and null otherwise; on a
            // ParametredConnectionMsSql, the connection's UsrId replaces that value.
            int? id;
            if (ValvoNia.Base.CurrentCompany.ID > 0)
                id = ValvoNia.Base.CurrentCompany.ID;
            else 
                id = null;

            if (cnxObject is ParametredConnectionMsSql)
            {
                id = ((ParametredConnectionMsSql)cnxObject).UsrId;
            }

            cnxObject.AddIntParameter(cmd, "@companyId", id);

            // Returns true when at least one row was affected; REPLACE counts a deleted and
            // reinserted row as two.
            return cmd.ExecuteNonQuery() > 0;
        }
    }
}

/*
 * Loads EmployeeFbkTyp_Table instances from the PlmMain connection, either through stored
 * procedures or through SQL built here, and writes them back. Every loader stores its data adapter
 * in one static field. Save reuses that adapter, so Save only matches the table from the most
 * recent load. Any later load, of any kind, replaces the adapter that the next Save will use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;




namespace NormeLin.Plm.EmployeeFbkTyp
{
    public static class EmployeeFbkTyp_Factory
    {

        /// <summary>
        /// Shared by all loads and by Save. It is overwritten by each call, so concurrent or
        /// interleaved loads change what Save writes through.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static EmployeeFbkTyp_Table GetAll()
        {
            // The adapter is passed by ref, so this call replaces the shared adapter.
            return new EmployeeFbkTyp_Table(ConnexionManager.PlmMain.GetSPAll("BASE.ERP_PC_EMPLOYEE_FBK_TYPE_SEL", ref dataAdapter));
        }

        public static EmployeeFbkTyp_Table GetEmptyTable()
        {
            // Returns a table with the query's columns but no rows, ready for new rows. The shared
            // adapter is replaced here as well.
            return new EmployeeFbkTyp_Table(ConnexionManager.PlmMain.GetEmptyDataTable("BASE.ERP_PC_EMPLOYEE_FBK_TYPE_SEL_EMPTY", ref dataAdapter));
        }




        /// <summary>
        /// The query joins each employee/feedback-type link to FBK_TYP to read FDB_TYP_NAM. Because
        /// it is an inner join, links whose type is missing from FBK_TYP are not returned. The
        /// command is built and run on ConnexionManager.PlmMain.
        /// </summary>
        public static EmployeeFbkTyp_Table GetByEmployeeId(int idEmployee, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string sql = default(string);
            DbCommand cmd = default(DbCommand);


            SP_DataTable tbl = null;

            sql += "SELECT   " + Environment.NewLine;
            sql += "EFB.EMP_ID,   " + Environment.NewLine;
            sql += "EFB.FDB_TYP_ID,   " + Environment.NewLine;
            sql += "EFB.SCD_ID,   " + Environment.NewLine;
            sql += "EFB.EFB_DATE,   " + Environment.NewLine;
            sql += "EFB.EFB_DUR,   " + Environment.NewLine;
            sql += "EFB.STD_USR,   " + Environment.NewLine;
            sql += "EFB.STD_UDATE,   " + Environment.NewLine;
            sql += "FBT.FDB_TYP_NAM   " + Environment.NewLine;
            sql += "FROM   " + Environment.NewLine;
            sql += "EMPLOYEE_FBK_TYP EFB   " + Environment.NewLine;
            sql += "INNER JOIN FBK_TYP FBT   " + Environment.NewLine;
            sql += "ON   " + Environment.NewLine;
            sql += "FBT.FDB_TYP_ID = EFB.FDB_TYP_ID   " + Environment.NewLine;
            sql += "WHERE   " + Environment.NewLine;
            // The ":" prefix marks the bind parameter that AddParameter fills just below.
            sql += "EMP_ID = :EMP_ID  ";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            //type int
            ConnexionManager.PlmMain.AddParameter(cmd, "EMP_ID", DbType.Int32, idEmployee);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            

            return new EmployeeFbkTyp_Table(tbl);
        }

        /// <summary>
        /// The query keeps only enabled feedback types (FDB_TYP_ENABLE = 1). Both date bounds are
        /// inclusive, so passing the same value as start and end matches only rows stamped at
        /// exactly that instant.
        /// </summary>
        public static EmployeeFbkTyp_Table GetByDate(DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string sql = default(string);
            DbCommand cmd = default(DbCommand);


            SP_DataTable tbl = null;

            sql += "SELECT   " + Environment.NewLine;
            sql += "EFB.EMP_ID,   " + Environment.NewLine;
            sql += "EFB.FDB_TYP_ID,   " + Environment.NewLine;
            sql += "EFB.SCD_ID,   " + Environment.NewLine;
            sql += "EFB.EFB_DATE,   " + Environment.NewLine;
            sql += "EFB.EFB_DUR,   " + Environment.NewLine;
            sql += "EFB.STD_USR,   " + Environment.NewLine;
            sql += "EFB.STD_UDATE,   " + Environment.NewLine;
            sql += "FBT.FDB_TYP_NAM   " + Environment.NewLine;
            sql += "FROM   " + Environment.NewLine;
            sql += "EMPLOYEE_FBK_TYP EFB   " + Environment.NewLine;
            sql += "INNER JOIN FBK_TYP FBT   " + Environment.NewLine;
            sql += "ON   " + Environment.NewLine;
            sql += "FBT.FDB_TYP_ID = EFB.FDB_TYP_ID   " + Environment.NewLine;
            sql += "WHERE   " + Environment.NewLine;
            sql += "FBT.FDB_TYP_ENABLE = 1   " + Environment.NewLine;
            sql += "AND EFB.EFB_DATE >= :DATE_START   " + Environment.NewLine;
            sql += "AND EFB.EFB_DATE <= :DATE_END   ";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            //type datetime
            ConnexionManager.PlmMain.AddDateParameter(cmd, "DATE_START", startDate);
            //type datetime
            ConnexionManager.PlmMain.AddDateParameter(cmd, "DATE_END", endDate);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);


            return new EmployeeFbkTyp_Table(tbl);
        }




        /// <summary>
        /// Writes the table through whatever adapter the last load left. Calling it before any load
        /// means the adapter is still unassigned.
        /// </summary>
        public static void Save(EmployeeFbkTyp_Table tblEmployeeFbkTyp)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblEmployeeFbkTyp);
        }
    }
}

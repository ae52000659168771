/*
 * Reads, counts, deletes and saves the rows of the checking-production-info table, and builds new
 * rows from a list of assembly tracking entries. Every read method passes the shared static
 * adapter by reference or replaces it, so the adapter always reflects the last query run by any
 * caller. Save writes through that adapter, so a read must come first and should target the same
 * table shape. Most methods default to ConnexionManager.Default, but the lookups by checking
 * production or job, and the delete by checking production, use ConnexionManager.PlmMain.
 */
namespace NormeLin.Plm.Feedback
{
    public static class CheckingProductionInfos_Factory
    {
        /// <summary>
        /// One adapter is shared by all callers and threads; it is overwritten on each read and
        /// consumed by Save.
        /// </summary>
        static System.Data.Common.DbDataAdapter m_dtaCheckingProductionInfos;

        /// <summary>
        /// Runs the select-all stored procedure, which also refreshes the shared adapter.
        /// </summary>
        public static CheckingProductionInfos_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new CheckingProductionInfos_Table(cnxObject.GetSPAll("grSelCheckingProductionInfo", ref m_dtaCheckingProductionInfos));
        }
        /// <summary>
        /// Gives a table with the schema but no rows, so new rows can be added and saved; Generate
        /// relies on this.
        /// </summary>
        public static CheckingProductionInfos_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new CheckingProductionInfos_Table(cnxObject.GetEmptyDataTable("grSelCheckingProductionInfoEmpty", ref m_dtaCheckingProductionInfos));
        }

        /// <summary>
        /// With no connection given, this uses PlmMain rather than Default, unlike GetAll.
        /// </summary>
        public static CheckingProductionInfos_Table GetByCheckingProductionId(int id, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string strSql = "grSelCheckingProductionInfoByIdCheckingProduction";

            return new CheckingProductionInfos_Table(
cnxObject.GetSP(ref m_dtaCheckingProductionInfos, strSql, "@CHP_ID", id));
        }
        /// <summary>
        /// Same pattern as the lookup by checking production, filtering on the job id instead.
        /// </summary>
        public static CheckingProductionInfos_Table GetByJobId(int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string strSql = "grSelCheckingProductionInfoByIdJob";

            return new CheckingProductionInfos_Table(
cnxObject.GetSP(ref m_dtaCheckingProductionInfos, strSql, "@JOB_ID", jobId));
        }

        /// <summary>
        /// Joins the info rows to their checking production and keeps those whose MEF_ID equals
        /// mefId; SELECT * returns the columns of both tables.
        /// </summary>
        public static CheckingProductionInfos_Table GetByMefId(int mefId)
        {
            string strSql = "SELECT * " + System.Environment.NewLine;
            strSql += "FROM " + CheckingProductionInfos_Table.c_kCheckingProductionInfos + System.Environment.NewLine;
            strSql += "INNER JOIN " + CheckingProduction_Table.c_kCheckingProduction + System.Environment.NewLine;
            strSql += "ON " + CheckingProduction_Table.c_kCheckingProduction + "." + CheckingProduction_Table.c_kCHP_ID + System.Environment.NewLine;
            strSql += "= " + CheckingProductionInfos_Table.c_kCheckingProductionInfos + "." + CheckingProductionInfos_Table.c_kCHP_ID + System.Environment.NewLine;
            strSql += "WHERE " + CheckingProduction_Table.c_kCheckingProduction + "." + CheckingProduction_Table.c_kMEF_ID + System.Environment.NewLine;
            strSql += "= " + mefId + System.Environment.NewLine;
            // This lookup has no connection parameter and always runs on Default.
            var cnx = ConnexionManager.Default;
            var cmd = cnx.GetCommand(strSql);
            SP_DataTable steFr = null;
            // Fills steFr through the ref argument and stores the returned adapter as the shared
            // one.
            m_dtaCheckingProductionInfos = cnx.GetSPTableEtDataAdapter(cmd, ref steFr);

            return new CheckingProductionInfos_Table(steFr);
        }

        /// <summary>
        /// Removes every row of the table on the chosen connection.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll(CheckingProductionInfos_Table.c_kCheckingProductionInfos);
        }
        /// <summary>
        /// Deletes all info rows whose CHP_ID equals the given id, always on PlmMain.
        /// </summary>
        public static void DeleteByGetByCheckingProduction(int idCheckingProduction)
        {
            ConnexionManager.PlmMain.DeleteById(CheckingProductionInfos_Table.c_kCheckingProductionInfos,
                CheckingProductionInfos_Table.c_kCHP_ID, idCheckingProduction);
        }
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(CheckingProductionInfos_Table.c_kCheckingProductionInfos);
        }
        /// <summary>
        /// Uses whatever adapter the most recent read left behind, so it must follow a read of this
        /// table.
        /// </summary>
        public static void Save(CheckingProductionInfos_Table tblCheckingProductionInfos, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(m_dtaCheckingProductionInfos, tblCheckingProductionInfos);
        }

        /// <summary>
        /// Adds one row per tracking entry, all under the same checking production, and saves them
        /// at once; three entries give three rows sharing CHP_ID.
        /// </summary>
        public static CheckingProductionInfos_Table Generate(int idCheckingProduction, System.Collections.Generic.List<AssemblyTrackingInfo> bradavanTraceability, ConnectionFlavorBase cnxObject = null)
        {
            // For a null or empty list, this returns an unsaved empty table without touching the
            // database or the shared adapter.
            if (bradavanTraceability == null || bradavanTraceability.Count == 0)
                return new CheckingProductionInfos_Table();
            CheckingProductionInfos_Table tblInfos = GetEmptyTable(cnxObject);
            foreach (var trace in bradavanTraceability)
            {
                CheckingProductionInfos_Row rowNew = tblInfos.AddNew();
                rowNew.CHP_ID = idCheckingProduction;
                rowNew.CPI_TRA = trace.TrackingNumber;
                rowNew.CPI_SUPPLIER = trace.Supplier;
            }
            // Saving goes through SP_Database rather than the shared adapter used by Save.
            using (NormeLin.SP_Database db = new NormeLin.SP_Database())
            {
                db.Add(tblInfos);
                db.Save();
            }
            return tblInfos;
        }
    }
}

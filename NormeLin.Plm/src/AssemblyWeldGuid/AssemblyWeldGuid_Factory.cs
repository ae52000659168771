/*
 * Reads and saves the ASSEMBLY_WELD_GUID table through ConnexionManager.PlmMain. Each reading
 * method stores the data adapter it gets in the shared _da field, and Save passes that same
 * adapter to SaveTable. A save therefore uses the adapter of the most recent GetEmptyTable, GetAll
 * or GetById call, so a read of another table in between changes which adapter writes.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Cn;

namespace NormeLin.Plm.AssemblyWeldGuid
{
    public static class AssemblyWeldGuid_Factory
    {
        /// <summary>
        /// Stays null until a read runs, and is replaced by each read.
        /// </summary>
        private static DbDataAdapter _da;

        /// <summary>
        /// Line break put before each line of the query text (the Jalvavel.Constantes.Plm.Daos.CR
        /// the file named, which no part holds).
        /// </summary>
        private const string CR = "\r";

        public static void Save(AssemblyWeldGuid_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(_da, table);
        }

        #region Methods
        /// <summary>
        /// Counts the rows in the stored table, not in any loaded table.
        /// </summary>
        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("ASSEMBLY_WELD_GUID");
        }

        public static AssemblyWeldGuid_Table GetEmptyTable()
        {
            // Takes its schema from a SELECT * query and also sets _da for later saves.
            var resultat = new AssemblyWeldGuid_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SELECT * FROM ASSEMBLY_WELD_GUID", ref _da));

            return resultat;
        }

        public static AssemblyWeldGuid_Table GetAll()
        {
            // Rows come ordered by ASW_ID.
            const string select = "SELECT KEYDI_ID, ASW_ID, AWG_GUID, AWG_POS, DATC, USR_IDC FROM ASSEMBLY_WELD_GUID ORDER BY ASW_ID";

            var resultat = new AssemblyWeldGuid_Table(ConnexionManager.PlmMain.GetSPAll(select, ref _da));

            return resultat;
        }

        public static AssemblyWeldGuid_Table GetById(int assId)
        {
            SP_DataTable spResultat = null;
            string slctClsr = string.Empty;
            DbCommand cmdSlctGnrc;

            // Each line after the first starts with CR and each line but the last ends with
            // Environment.NewLine.
            slctClsr +=         "SELECT     KEYDI_ID" + Environment.NewLine;
            slctClsr += CR + "       ,   ASW_ID" + Environment.NewLine;
            slctClsr += CR + "       ,   AWG_GUID" + Environment.NewLine;
            slctClsr += CR + "       ,   AWG_POS" + Environment.NewLine;
            slctClsr += CR + "       ,   DATC" + Environment.NewLine;
            slctClsr += CR + "       ,   USR_IDC" + Environment.NewLine;
            slctClsr += CR + "FROM   ASSEMBLY_WELD_GUID" + Environment.NewLine;
            slctClsr += CR + "WHERE      ASW_ID = @ASW_ID_Param";

            cmdSlctGnrc = ConnexionManager.PlmMain.GetCommand(slctClsr);

            // The id is passed as the @ASW_ID_Param parameter instead of being written into the
            // query text.
            ConnexionManager.Default.AddIntParameter(cmdSlctGnrc, "@ASW_ID_Param", assId);

            // spResultat is filled through ref, and _da is replaced by the adapter for this
            // filtered query.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdSlctGnrc, ref spResultat);

            return new AssemblyWeldGuid_Table(spResultat);
        }
        #endregion
    }
}

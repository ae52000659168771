using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Guid
{
    /// <summary>
    /// Loads and saves the staged GUID links of an import (BRIDADOR_KEYASS_GUID, the table of
    /// Bridador_KeyAss_Guid_Table), as the other staging factories do.
    /// </summary>
    public static class Bridador_KeyAss_Guid_Factory
    {
        /// <summary>
        /// One adapter shared by every table from this factory; each load replaces it and Save uses it.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// An empty table with the staging table's columns, for new rows.
        /// </summary>
        public static Bridador_KeyAss_Guid_Table GetTblEmpty()
        {
            return new Bridador_KeyAss_Guid_Table(ConnexionManager.PlmMain.GetEmptyDataTable("BRIDADOR_KEYASS_GUID", ref dataAdapter));
        }

        public static void Save(Bridador_KeyAss_Guid_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
        }
    }
}

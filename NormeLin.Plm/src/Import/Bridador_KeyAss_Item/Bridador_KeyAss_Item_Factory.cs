/*
 * Loads and saves rows of ADR_EXETOOL.USP_IMP_CSV_KEYASS_ITEM as Bridador_KeyAss_Item_Table
 * objects. Both loaders store the adapter they obtain in the static field, and Save writes the
 * given table through that adapter. A load must therefore come first, and the latest load decides
 * where Save writes.
 */
using System.Data.Common;
using NormeLin.Plm.KeyAss_Item;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Item
{
    /// <summary>
    /// Be a DB-Factory.
    /// Manage a Bridador_KeyAss_Item_Table.
    /// </summary>
    public static class Bridador_KeyAss_Item_Factory
    {
        /// <summary>
        /// There is one adapter for all callers, and every load replaces it.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        #region GetByImportId
        public static Bridador_KeyAss_Item_Table GetByImportId(int iIdImport)
        {
            // Selects the rows whose IMPORT_ID equals the argument. The adapter comes back through
            // the ref argument.
            return new Bridador_KeyAss_Item_Table(ConnexionManager.PlmMain.GetSPById("USP_IMP_CSV_KEYASS_ITEM", "IMPORT_ID", iIdImport, ref dataAdapter, ""));
        }

        #endregion
        
        #region GetTable empty
        /// <summary>
        /// Une table vide sans les champs ID. Elle a le squelette du SP.
        /// </summary>
        public static Bridador_KeyAss_Item_Table GetTblEmpty()
        {
            System.Data.Common.DbCommand cmd = null;
            Bridador_KeyAss_Item_Table tblKeyAssItem = null;
            SP_DataTable dt = null;

            try
            {
                string sql = "SELECT * FROM " + " ADR_EXETOOL." + "USP_IMP_CSV_KEYASS_ITEM" + System.Environment.NewLine;

                // 1=2 filters out every row, so only the column layout comes back, ready for new
                // rows to be added and saved.
                sql += " WHERE 1=2 " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                tblKeyAssItem = new Bridador_KeyAss_Item_Table(dt);
            }
            catch
            {
                throw;
            }

            return tblKeyAssItem;
        }

        #endregion
        
        #region Save
        /// <summary>
        /// Sauvegarde de la SP qui correspond à la liste.
        /// </summary>
        /// <param name="tblKeyAssItem"></param>
        public static void Save(Bridador_KeyAss_Item_Table tblKeyAssItem)
        {
            // This relies on dataAdapter having been set by GetByImportId or GetTblEmpty
            // beforehand.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyAssItem

     );
        }
        #endregion
    }
}

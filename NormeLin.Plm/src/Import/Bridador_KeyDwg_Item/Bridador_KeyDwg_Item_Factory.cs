/*
 * Loads and saves rows of ADR_EXETOOL.USP_IMP_CSV_KEYDWG_ITEM as Bridador_KeyDwg_Item_Table
 * objects. GetByImportId and GetTblEmpty both replace the static adapter, and Save writes through
 * it. Save therefore needs an earlier load and uses the adapter of the latest one.
 */
using System.Data.Common;
using NormeLin.Plm.Import.Bridador_Assembly;

namespace NormeLin.Plm.Import.Bridador_KeyDwg_Item
{
    /// <summary>
    /// Be a DB-Factory.
    /// Manage a Bridador_KeyDwg_Item_Table.
    /// </summary>
    public static class Bridador_KeyDwg_Item_Factory
    {
        /// <summary>
        /// There is a single adapter for all callers, and every load overwrites it.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        #region GetByImportId
        public static Bridador_KeyDwg_Item_Table GetByImportId(int iIdImport)
        {
            // The adapter is returned through the ref argument along with the rows whose IMPORT_ID
            // equals the argument.
            return new Bridador_KeyDwg_Item_Table(ConnexionManager.PlmMain.GetSPById("USP_IMP_CSV_KEYDWG_ITEM", "IMPORT_ID", iIdImport, ref dataAdapter, ""));
        }
        #endregion

        #region GetTable empty
        /// <summary>
        /// Une table vide sans les champs ID. Elle a le squelette du SP.
        /// </summary>
        public static Bridador_KeyDwg_Item_Table GetTblEmpty()
        {
            System.Data.Common.DbCommand cmd = null;
            Bridador_KeyDwg_Item_Table tblKeyDwgMatrix = null;
            SP_DataTable dt = null;

            try
            {
                string sql = "SELECT * FROM " + " ADR_EXETOOL." + "USP_IMP_CSV_KEYDWG_ITEM" + System.Environment.NewLine;

                // 1=2 matches no row, so only the column layout is read, giving an empty table to
                // fill and save.
                sql += " WHERE 1=2 " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                tblKeyDwgMatrix = new Bridador_KeyDwg_Item_Table(dt);
            }
            catch
            {
                throw;
            }

            return tblKeyDwgMatrix;
        }

        #endregion

        #region Save
        /// <summary>
        /// Sauvegarde de la SP qui correspond à la liste.
        /// </summary>
        /// <param name="tblKeyDwgMatrix"></param>
        public static void Save(Bridador_KeyDwg_Item_Table tblKeyDwgMatrix)
        {
             // The adapter used here is the one set by the most recent GetByImportId or
             // GetTblEmpty.
             ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyDwgMatrix);
        }

        #endregion
    }
}

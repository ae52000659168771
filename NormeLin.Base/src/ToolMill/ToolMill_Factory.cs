/*
 * Loads, counts, clears and saves tool-mill tables through a connection that falls back to
 * ConnexionManager.Default when none is passed. All loaders and Save share one static adapter, so
 * a save writes through whatever state the most recent load left in it.
 */
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.ToolMill
{
    public static class ToolMill_Factory
    {
        /// <summary>
        /// Each Get method passes this by ref to be filled, and Save reuses it, so a save is tied
        /// to the adapter of the last table loaded.
        /// </summary>
        private static DbDataAdapter dsa;

        public static ToolMill_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new ToolMill_Table(cnxObject.GetSPAll(DB.QRY_TOOLMILL_ALL, ref dsa));
        }

        public static ToolMill_Table GetForCpy(int cpyId, ConnectionFlavorBase cnxObject = null, string primaryKey = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            var result = new ToolMill_Table(cnxObject.GetSPById(DB.QRY_TOOLMILL, DB.CPY_ID, cpyId, ref dsa, DB.TABLE_TOOLMILL));
            // The prefix "Primary key : " is stripped and the rest split on commas, so "Primary
            // key : TOM_CAT,TOM_NAM" gives TOM_CAT and TOM_NAM. Spaces around names are not
            // trimmed.
            if (primaryKey != null) result.SetPrimaryKey(primaryKey.Replace("Primary key : ", "").Split(','));
            return result;
        }

        public static ToolMill_Table GetEmptyTable()
        {
            // This one always reads through ConnexionManager.PlmMain and takes no connection
            // argument.
            return new ToolMill_Table(ConnexionManager.PlmMain.GetEmptyDataTable(DB.QRY_TOOLMILL_FOR_SP, ref dsa));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll(DB.QRY_SUP_TOOL_DELETE_ALL);
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(DB.CNT_SUPPLIER_TOOL);
        }

        public static void Save(ToolMill_Table tblToolMill, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(dsa, tblToolMill);
        }
    }
}

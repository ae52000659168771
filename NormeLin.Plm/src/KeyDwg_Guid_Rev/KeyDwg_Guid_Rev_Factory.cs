/*
 * Loads and saves the KEYDWG_GUID_REV table. GetAll or GetKeyDwgGuidRevTableEmpty fills the shared
 * static adapter, and Save writes through it.
 */
using System.Data.Common;

namespace NormeLin.Plm.KeyDwg_Guid_Rev
{
    public static class KeyDwg_Guid_Rev_Factory
    {
        /// <summary>
        /// Rebound by each load call through ref, so Save uses whichever query ran last and needs
        /// one load beforehand.
        /// </summary>
        private static DbDataAdapter adp;

        public static KeyDwg_Guid_Rev_Table GetAll()
        {
            return new KeyDwg_Guid_Rev_Table(ConnexionManager.PlmMain.GetSPAll(SqlScript.KeyDwg_Guid_Rev_SelectAll, ref adp));
        }

        public static KeyDwg_Guid_Rev_Table GetKeyDwgGuidRevTableEmpty()
        {
            // Asks for id -1, using KeyDwg_Distrib's table name, and also rebinds adp.
            return new KeyDwg_Guid_Rev_Table(ConnexionManager.PlmMain.GetSPById(SqlScript.KeyDwg_Guid_Rev_Get, ValvoNia.Base.KeyDwg_Distrib.Tablename, -1, ref adp));
        }

        public static void Save(KeyDwg_Guid_Rev_Table tblKeyAssGuidRev)
        {
            ConnexionManager.PlmMain.SaveTable(adp, tblKeyAssGuidRev);
        }

    }
}

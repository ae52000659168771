/*
 * Loads and saves KEYDWG_ITEM_REV rows through one shared data adapter. GetAll and
 * GetKeyDwgItemRevEmpty each pass that adapter by reference to the connection manager before
 * wrapping the result, and Save writes a table back through it, so a load has to happen before
 * Save.
 */
using NormeLin;
using System.Security;


namespace NormeLin.Plm.KeyDwg_Item_Rev
{
    public static class KeyDwg_Item_Rev_Factory
    {
        //------------------------------------------------------------
        private static System.Data.Common.DbDataAdapter daKeyDwgItemRev;
        //------------------------------------------------------------
        public static KeyDwg_Item_Rev_Table GetAll()
        {
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPAll("KEYDWG_ITEM_REV", ref daKeyDwgItemRev);
            return new KeyDwg_Item_Rev_Table(dt);

        }

        //------------------------------------------------------------
        // renvoi un empty KeyDwg_Item_Rev_Table avec ID=-1
        public static KeyDwg_Item_Rev_Table GetKeyDwgItemRevEmpty()
        {
            // Like GetAll, this replaces the shared adapter, so a later Save goes through the
            // adapter set up here.
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("ZZZ_INSERT_KEYDWG_ITEM_REV", "KEYDWG_ITEM_REV", -1, ref daKeyDwgItemRev, "");
            return new KeyDwg_Item_Rev_Table(dt);

        }



        //------------------------------------------------------------
        public static void Save(KeyDwg_Item_Rev_Table tblKeyDwgItemRev)
        {
            ConnexionManager.PlmMain.SaveTable(daKeyDwgItemRev, tblKeyDwgItemRev);
        }

    }
}

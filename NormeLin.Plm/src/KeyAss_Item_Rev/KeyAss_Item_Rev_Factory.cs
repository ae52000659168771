using System.Data.Common;

namespace NormeLin.Plm.KeyAss_Item_Rev
{
    /// <summary>
    /// Classe usine pour remplir les objets de la table KEYASS_ITEM_REV
    /// </summary>
    public static class KeyAss_Item_Rev_Factory
    {
        // l'adaptateur associé au recupereteur de table
        private static DbDataAdapter dataAdapter;
        /// <summary>
        /// Recupere en BD toutes les lignes de KEYASS_ITEM_REV
        /// </summary>
        /// <returns>les lignes en table</returns>
        public static KeyAss_Item_Rev_Table GetAll()
        {
            // The adapter is stored in the shared static field and later used by Save, so call
            // GetAll or GetEmpty before Save. Each new load replaces the adapter for every table.
            return new KeyAss_Item_Rev_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll("SP_GET_KEYASS_ITEM_REV", ref dataAdapter));
        }
        /// <summary>
        /// Retourne une table vide ayant la meme structure
        /// </summary>
        /// <returns>une table vide ayant la meme structure</returns>
        public static KeyAss_Item_Rev_Table GetEmpty()
        {
            // Id -1 is passed so the procedure returns no rows, only the column layout.
            return new KeyAss_Item_Rev_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById("ID", "SET_KEYASS_ITEM_REV_PART_NULL", -1, ref dataAdapter, ""));
        }
        /// <summary>
        /// Enregistre la table dans la base de données
        /// </summary>
        /// <param name="tblKeyAssItemRev"></param>
        public static void Save(KeyAss_Item_Rev_Table tblKeyAssItemRev)
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblKeyAssItemRev);
        }
    }
}

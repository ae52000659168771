/*
 * Loads and saves subassembly revision rows; GetAll and GetEmpty both store their adapter in one
 * static field, which Save then uses.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Data.Common;

namespace NormeLin.Plm.SubAssembly_Item_Rev
{
    /// <summary>
    /// Révisions des sous ensembles
    /// </summary>
    public static class SubAssembly_Item_Rev_Factory
    {
        #region Fonction externe requise

        private static DbDataAdapter dataAdapter;

        public static SubAssembly_Item_Rev_Table GetAll()
        {
            //requete
            return new SubAssembly_Item_Rev_Table(ConnexionManager.PlmMain.GetSPAll("SubAssemblyItemRev", ref dataAdapter));
        }

        public static SubAssembly_Item_Rev_Table GetEmpty()
        {
            // Asks for rows whose PREASSI_REV_ID is -1. The result is a table with the source's
            // columns to fill with new revisions, and its adapter is kept for Save.
            return new SubAssembly_Item_Rev_Table(ConnexionManager.PlmMain.GetSPById("SubAssemblyItemRev", "PREASSI_REV_ID", -1, ref dataAdapter, ""));
        }

        public static void Save(SubAssembly_Item_Rev_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
        }

        #endregion Fonction externe requise
    }
}

/*
 * Static data access for BlueprintTier rows, where each loading or counting method runs a named
 * stored procedure. Every method that takes a connection falls back to ConnexionManager.Default
 * when given null. GetAll and GetById pass the shared adapter field by ref and wrap the result in
 * a BlueprintTier_Table. Save writes a table back through that same adapter, so a table should be
 * saved after the Get call that loaded it and before another Get replaces the adapter.
 */
using ValvoNia.Base;
using NormeLin.Plm;

namespace NormeLin.Plm.BlueprintTier
{
    public static class BlueprintTier_Factory
    {
		#region Fonctions Internes

		/// <summary>
		/// Shared by every call and every connection; it holds whatever adapter the most recent
		/// GetAll or GetById left there, and stays null until one of them runs.
		/// </summary>
		private static System.Data.Common.DbDataAdapter dataAdapterMsAccessClient;

        #endregion

        #region Fonctions Publiques


        public static BlueprintTier_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new BlueprintTier_Table(cnxObject.GetSPAll("TM_GetAllBlueprintTier", ref dataAdapterMsAccessClient));
        }

        public static BlueprintTier_Table GetById(int idBlueprintTier, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new BlueprintTier_Table(cnxObject.GetSPById("TM_GetBlueprintTierById", "inIdBlueprintTier", idBlueprintTier, ref dataAdapterMsAccessClient));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("TM_DeleteAllBlueprintTier");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("TM_GetBlueprintTierCount");
        }

        public static void Save(BlueprintTier_Table tblBlueprintTier, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(dataAdapterMsAccessClient, tblBlueprintTier);
        }

        #endregion

        #region ListBox

        /// <summary>
        /// Only returns the procedure name for id-and-name lookups; nothing is executed here.
        /// </summary>
        public static string GetRequestNameAndId()
        {
            return "TM_GetBlueprintTierIdAndName";
        }

        #endregion
    }
}

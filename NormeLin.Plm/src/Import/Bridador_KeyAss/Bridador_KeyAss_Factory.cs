using System;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Plm.Import.Bridador_KeyAss
{
    /// <summary>
    /// One shared adapter per factory; Save uses the adapter from the most recent load.
    /// </summary>
    public static class Bridador_KeyAss_Factory
    {
        #region Champs privés

        #region commun
        private static DbDataAdapter daBridadorKeyAss;
        #endregion // commun

        #endregion // Champs privés

        #region Méthodes publiques
        /// <summary>
        /// Retourne une table contenant les assemblages trouvés
        /// </summary>
        /// <param name="iIdImport">id de l'import</param>
        /// <returns>Table</returns>
        public static Bridador_KeyAss_Table GetByImportId(int iIdImport)
        {
            const string basicQuery = "" + "SELECT " + "BRIDADOR_KEYASS.*, " + "COM.COM_NAM " + "FROM " + " BRIDADOR_KEYASS " + "LEFT JOIN COM ON BRIDADOR_KEYASS.COM_ID = COM.COM_ID " + "WHERE " + " BRIDADOR_KEYASS.BRIDADOR_ID = @BRIDADOR_ID";

            // The left join keeps assemblies whose company is missing, with COM_NAM null.
            return new Bridador_KeyAss_Table(ConnexionManager.PlmMain.GetSPById(basicQuery, "BRIDADOR_KEYASS", iIdImport, out daBridadorKeyAss));
        }

        public static Bridador_KeyAss_Table GetTblEmpty()
        {
            DbCommand cmd = null;
            Bridador_KeyAss_Table tbl = null;
            SP_DataTable dt = null;

            try
            {
                // Returns no rows, only the BRIDADOR_KEYASS layout, for adding new staged assemblies.
                string query = string.Empty + "SELECT TOP 0 * FROM BRIDADOR_KEYASS " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                daBridadorKeyAss = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new Bridador_KeyAss_Table(dt);
            }
            catch
            {
                throw;
            }

            return tbl;
        }

        /// <summary>
        /// Enregistre d'une table dans la base de donnée
        /// </summary>
        public static void Save(Bridador_KeyAss_Table tblKeyAss)
        {
            // Fails or writes to the wrong command if no load has set daBridadorKeyAss before.
            ConnexionManager.PlmMain.SaveTable(daBridadorKeyAss, tblKeyAss);
        }
        #endregion // Méthodes publiques
    }
}

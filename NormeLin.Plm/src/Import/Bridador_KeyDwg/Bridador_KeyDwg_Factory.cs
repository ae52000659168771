/*
 * Loads staged drawing rows of BRIDADOR_KEYDWG, either the rows of one import or an empty table
 * with the same layout, and writes edited tables back. Both loaders replace the static
 * daBridadorKeyDwg, and Save writes through it. Save must therefore follow a load, and it uses the
 * command of the most recent load by any caller.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Plm.Import.Bridador_KeyDwg
{
    public static class Bridador_KeyDwg_Factory
    {
        #region Champs privés

        #region commun
        private static DbDataAdapter daBridadorKeyDwg;
        #endregion // commun

        #endregion // Champs privés

        #region Méthodes publiques
        /// <summary>
        /// Retourne une table contenant les plans trouvés
        /// </summary>
        /// <param name="iIdImport">id de l'import</param>
        /// <returns>Table</returns>
        public static Bridador_KeyDwg_Table GetByImportId(int iIdImport)
        {
            // The LEFT JOIN keeps drawing rows whose COM_ID has no match in COM; COM_NAM is then
            // DBNull.
            const string basicQuery = "" + "SELECT " + "BRIDADOR_KEYDWG.*, " + "COM.COM_NAM " + "FROM " + " BRIDADOR_KEYDWG " + "LEFT JOIN COM ON BRIDADOR_KEYDWG.COM_ID = COM.COM_ID " + "WHERE " + " BRIDADOR_KEYDWG.BRIDADOR_ID = @BRIDADOR_ID";

            // GetSPById binds iIdImport to @BRIDADOR_ID and returns the adapter used later by Save.
            return new Bridador_KeyDwg_Table(ConnexionManager.PlmMain.GetSPById(basicQuery, "BRIDADOR_KEYDWG", iIdImport, out daBridadorKeyDwg));
        }

        public static Bridador_KeyDwg_Table GetTblEmpty()
        {
            DbCommand cmd = null;
            Bridador_KeyDwg_Table tbl = null;
            SP_DataTable dt = null;

            try
            {
                // TOP 0 returns the table's columns without rows, giving a blank table to fill
                // with new drawings.
                string query = string.Empty + "SELECT TOP 0 * FROM BRIDADOR_KEYDWG " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                daBridadorKeyDwg = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new Bridador_KeyDwg_Table(dt);
            }
            catch
            {
                // Rethrows the original exception with its stack trace, so no half-built tbl is
                // returned.
                throw;
            }

            return tbl;
        }

        /// <summary>
        /// Enregistre d'une table dans la base de donnée
        /// </summary>
        public static void Save(Bridador_KeyDwg_Table tblKeyDwg)
        {
            ConnexionManager.PlmMain.SaveTable(daBridadorKeyDwg, tblKeyDwg);
        }
        #endregion // Méthodes publiques
    }
}

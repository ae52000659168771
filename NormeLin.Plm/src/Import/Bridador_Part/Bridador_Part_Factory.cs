/*
 * Reads and writes staged part rows of BRIDADOR_PART and builds SQL text that matches them against
 * PCE. GetByImportId loads one import's rows with COM_NAM and PCE fields joined in. GetTblEmpty
 * gives a blank table of the same base layout. Both loaders replace the static daBridadorPart that
 * Save writes through. GetQueryOnName executes nothing; it returns a query string whose
 * placeholders are still open.
 */
using ValvoNia.Base;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_Part
{
    public static class Bridador_Part_Factory
    {
        #region Champs privés

        #region commun
        /// <summary>
        /// Shared by every caller of this static class; each load overwrites it, so Save writes
        /// with the adapter from the latest load.
        /// </summary>
        private static DbDataAdapter daBridadorPart;
        #endregion // commun
        #endregion // Champs privés

        #region Méthodes publiques
        /// <summary>
        /// Retourne une table contenant les lignes trouvées
        /// </summary>
        /// <param name="iIdImport">id de l'import</param>
        /// <returns>Table</returns>
        public static Bridador_Part_Table GetByImportId(int iIdImport)
        {
            DbCommand cmd = null;
            Bridador_Part_Table tbl = null;

            try
            {
                // PCE is matched on BRIDADOR_PART.PCE_NUM = PCE.PCE_ID alone, without the COM_ID
                // or PCE_SUP conditions that GetQueryOnName uses. Staged rows with no match get
                // DBNull for PCE_ID, PCE_NAM and PCE_CHK_IMPORT.
                string query = ""
                              + "SELECT "  + Environment.NewLine
                              + "BRIDADOR_PART.* , "  + Environment.NewLine
                              + "COM.COM_NAM,  "  + Environment.NewLine
                              + "PCE.PCE_ID, "  + Environment.NewLine
                              + "PCE.PCE_NAM, "  + Environment.NewLine
                              + "PCE.PCE_CHK_IMPORT "  + Environment.NewLine
                              + "FROM "  + Environment.NewLine
                              + "BRIDADOR_PART "  + Environment.NewLine
                              + "LEFT JOIN COM "  + Environment.NewLine
                              + "ON BRIDADOR_PART.COM_ID = COM.COM_ID "  + Environment.NewLine
                              + "LEFT JOIN PCE "  + Environment.NewLine
                              + "ON BRIDADOR_PART.PCE_NUM = PCE.PCE_ID "  + Environment.NewLine
                              + "WHERE "  + Environment.NewLine
                              + "BRIDADOR_PART.BRIDADOR_ID = @BRIDADOR_ID " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                // The import id is bound as an Int32 parameter rather than written into the SQL
                // text.
                ConnexionManager.PlmMain.AddParameter(cmd, "@BRIDADOR_ID", DbType.Int32, iIdImport);

                SP_DataTable dt = null;

                // Keeps the adapter so Save can write the edited rows back to BRIDADOR_PART.
                daBridadorPart = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new Bridador_Part_Table(dt);
            }
            catch
            {
                // Rethrows the original exception unchanged; no table is returned on failure.
                throw;
            }

            return tbl;
        }

        public static Bridador_Part_Table GetTblEmpty()
        {
            DbCommand cmd = null;
            Bridador_Part_Table tbl = null;
            SP_DataTable dt = null;

            try
            {
                // TOP 0 returns BRIDADOR_PART's columns without rows; the COM and PCE columns of
                // GetByImportId are absent.
                string query = string.Empty + "SELECT TOP 0 * FROM BRIDADOR_PART " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                daBridadorPart = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new Bridador_Part_Table(dt);
            }
            catch
            {
                throw;
            }

            return tbl;
        }

        /// <summary>
        /// Returns text only, and only half formatted: noImport and cpyId are written into the
        /// WHERE clause now, while {0} and {1} in the SELECT and JOIN stay literal for a later
        /// string.Format. For noImport 12 and cpyId 3 the tail reads WHERE BRIDADOR_ID = 12 AND
        /// BRIDADOR_PART.COM_ID = 3 AND BRIDADOR_PART.PCE_NUM &lt;&gt;'0'. Formatting the result
        /// with 57 and 3 would then select '57' as PCE_NUM and PCE_CHK and join PCE on PCE_ID = 57
        /// AND COM_ID = 3.
        /// </summary>
        public static string GetQueryOnName(int noImport, int cpyId)
        {
            // PCE_NUM and PCE_CHK are replaced by the {0} literal in every returned row, and only
            // PCE rows with PCE_SUP = 0 take part in the join.
            string query = "" + "SELECT " + Environment.NewLine + "COM_ID, " + Environment.NewLine + "BRIDADOR_ID,  " + Environment.NewLine + "'" + "{0}" + "' AS PCE_NUM ,    " + Environment.NewLine + "PCE_NAM,  " + Environment.NewLine + "GRP_ID,  " + Environment.NewLine + "MAT_ID,  " + Environment.NewLine + "PCE_CAT,  " + Environment.NewLine + "PCE_DES,  " + Environment.NewLine + "PCE_CMT1,  " + Environment.NewLine + "PCE_CMT2,  " + Environment.NewLine + "PCE_CMT3,  " + Environment.NewLine + "PCE_APP,  " + Environment.NewLine + "PCE_DATC,  " + Environment.NewLine + "PCE_DATM,  " + Environment.NewLine + "PCE_CAM,  " + Environment.NewLine + "PCE_MAN,  " + Environment.NewLine + "PCE_COD,  " + Environment.NewLine + "PCE_LEN,  " + Environment.NewLine + "PCE_WDT,  " + Environment.NewLine + "PCE_SUR,  " + Environment.NewLine + "PCE_PDS,  " + Environment.NewLine + "PCE_PDS_BRUT,  " + Environment.NewLine + "PCE_TYP_ID,  " + Environment.NewLine + "PCE_PERI_INT,  " + Environment.NewLine + "PCE_PERI_EXT,  " + Environment.NewLine + "PCE_ANL,  " + Environment.NewLine + "PRD_ID,  " + Environment.NewLine + "TRT_ID,  " + Environment.NewLine + "PNT_ID,  " + Environment.NewLine  + "PCE_DORREVIK, " + Environment.NewLine  + "PCE_PRD_UTL,  " + Environment.NewLine + "COM_SRC,  " + Environment.NewLine + "PCE_SRC,  " + Environment.NewLine + "'" + "{0}" + "' AS PCE_CHK,  " + Environment.NewLine + "PCE_UNI,  " + Environment.NewLine + "BRIDADOR_PART.COM_NAM,   " + Environment.NewLine + "BOO_ADD,  " + Environment.NewLine + "PCE_REF,  " +  "PCE_PDS_CAD,  " + Environment.NewLine + "PRF_ID  " + Environment.NewLine + "FROM " + Environment.NewLine  + "BRIDADOR_PART " + Environment.NewLine + "LEFT JOIN PCE " + Environment.NewLine + "ON PCE.PCE_ID = " + "{0}" + " AND PCE.COM_ID = " + "{1}" + " AND PCE.PCE_SUP = 0 " + Environment.NewLine;
            // Rows with PCE_NUM '0' are excluded. cpyId is compared with COM_ID.
            return query + string.Format("WHERE BRIDADOR_ID = {0}  AND BRIDADOR_PART.COM_ID = {1} AND BRIDADOR_PART.PCE_NUM <>'0'", noImport, cpyId);
        }

        /// <summary>
        /// Enregistre d'une table dans la base de donnée
        /// </summary>
        public static void Save(Bridador_Part_Table tblBridadorPart)
        {
            // Relies on daBridadorPart having been set by a prior load; saving before any load passes a
            // null adapter.
            ConnexionManager.PlmMain.SaveTable(daBridadorPart, tblBridadorPart);
        }
        #endregion // Méthodes publiques
    }
}

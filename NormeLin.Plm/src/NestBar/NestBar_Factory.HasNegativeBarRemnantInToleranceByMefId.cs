using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        private static DbDataAdapter vDa = null;
        private static string sSql = "";

        public static Boolean HasNegativeBarRemnantInToleranceByMefId(int mefId)
        {
            DbCommand cmd;
            Boolean result;
            try
            {
                var sSql = string.Empty;
                result = false;
                // BAR_CUT_SIZE > -1 limits the tolerance to a cut size between -1 and 0. Remnants
                // further below zero are not counted.
                sSql = "SELECT count(*) FROM TTH_NEST_BAR  " +
                       "INNER JOIN TTH_NEST_MAP_EF   ON MEF_BAR_ID = BAR_ID  " +
                       "WHERE MEF_EF_ID = :p_mef_id AND (BAR_COMMENT1 = 'N' or BAR_COMMENT1 IS NULL) " +
                       "AND BAR_CUT_SIZE > -1 AND BAR_CUT_SIZE < 0 " +
                       "AND BAR_HAS_DIV_QTY = 1";
                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "p_mef_id", mefId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "p_has_div_qty", 1);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "p_is_bar", 0);
                // A count that cannot be converted becomes -1, so the method then returns false
                // rather than throwing.
                result = cmd.ExecuteScalar().ToInt32(-1) > 0;
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Récupère l'ensemble des identifiants de pièces pour un id de barre donné
        /// Cette valeur est ensuite insérée dans un code barre en tant que paramètre supplémentaire
        /// C'est ce code barre qui est associé au rapport MilCut pour récupérer les informations de la
        /// barre débit 
        /// </summary>
        public static DataTable GetPceIdsForReportBarcode(int barId)
        {
            string sSql;
            DbCommand cmd;
            SP_DataTable result = null;

            // Each piece adds a space, its id left-padded with zeros, a space, and its quantity
            // padded to four digits. For example, quantity 7 becomes '0007'. ORDER BY twp_id keeps
            // the string the same for the same bar, so the barcode does not change between runs.
            sSql = "SELECT NVL(LISTAGG(' ' || SUBSTR('00000000',1, 8- length(TO_CHAR(TWP_ID))) || TWP_ID || ' ' || SUBSTR('0000', 1, 4 - length(TO_CHAR(twp_piece_qte))) || " +
                   "twp_piece_qte, '') WITHIN GROUP (ORDER BY twp_id),'') as PIECESIDS " +
                   "FROM (SELECT * FROM tth_nest_piece  WHERE twp_bar_id = :bar_id) ";
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "bar_id", barId);

            // The adapter stays in the static field, so concurrent calls share and overwrite it.
            vDa = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref result, false, false);

            return result;
        }
    }
}

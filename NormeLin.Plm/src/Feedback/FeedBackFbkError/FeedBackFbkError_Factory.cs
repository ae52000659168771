/*
 * Builds SQL for the feedback error rows of one company and loads the results into
 * FeedBackFbkError_Table objects. GetWSErrorQuery only returns a query string made of two error
 * branches. The three GetQuarantine methods get a filtered SELECT from GetWSErrorBarsByCpyId and
 * pass it to GetQuarantineAll, which binds the parameters and runs it. Every load replaces the
 * static adapter, and Save writes a table back through that adapter, so a table has to be saved
 * before another load in this class replaces it.
 */
using System.Data.Common;
using System;

using System.Data;

namespace NormeLin.Plm.Feedback.FeedBackFbkError
{
    public static class FeedBackFbkError_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent GetQuarantineAll call; there is one for the whole
        /// class, not one per table.
        /// </summary>
        static DbDataAdapter adapter;
        
        #region GetQuarantineAllErrorBarsByCpyId
        
        public static string GetWSErrorQuery(int cpyId)
        {
            string wp = "WITH " + Environment.NewLine;

            // Nests in the @WSID workstations plus every father of such a nest; DISTINCT applies
            // only to the father half, and UNION ALL keeps any duplicates between the two halves.
            wp += "cteNestByWS as ( " + Environment.NewLine;
            wp += "SELECT distinct ndFather.ND_ID, ndFather.ND_FATHER, ndFather.WS_ID, ndFather.ND_CPT, ndFather.PNL_ID, ndFather.PRF_ID " + Environment.NewLine;
            wp += "FROM Nest ndFather INNER JOIN Nest ndChild ON ndChild.ND_FATHER = ndFather.ND_ID WHERE ndChild.WS_ID in (select WS_ID from @WSID)" + Environment.NewLine;
            wp += "UNION ALL " + Environment.NewLine;
            wp += "SELECT ndChild.ND_ID, ndChild.ND_FATHER, ndChild.WS_ID, ndChild.ND_CPT, ndChild.PNL_ID, ndChild.PRF_ID " + Environment.NewLine;
            wp += "FROM Nest ndChild WHERE ndChild.ws_id in (select WS_ID from @WSID)" + Environment.NewLine;
            wp += "), " + Environment.NewLine;

            // The father half matches cteNestByWS with fewer columns, but the second half picks
            // nests whose CPY_ID_ASS equals the PRF_ID of a Primitives row whose own CPY_ID_ASS is
            // in @CpyID, not nests chosen by workstation.
            wp += "cteFatherPart as ( " + Environment.NewLine;
            wp += "SELECT distinct ndFather.ND_ID, ndFather.ND_FATHER, ndFather.WS_ID, ndFather.ND_CPT " + Environment.NewLine;
            wp += "FROM Nest ndFather INNER JOIN Nest ndChild ON ndChild.ND_FATHER = ndFather.ND_ID WHERE ndChild.WS_ID in (select WS_ID from @WSID)" + Environment.NewLine;
            wp += "UNION ALL " + Environment.NewLine;
            wp += "SELECT ndChild.ND_ID, ndChild.ND_FATHER, ndChild.WS_ID, ndChild.ND_CPT " + Environment.NewLine;
            wp += "FROM Nest ndChild WHERE ndChild.CPY_ID_ASS in (SELECT pRfAss.PRF_ID from Primitives pRfAss " + Environment.NewLine;
            wp += "Inner Join @CpyID ID ON ID.id = pRfAss.CPY_ID_ASS)" + Environment.NewLine;
            wp += "), " + Environment.NewLine;

            wp += "cteError as ( " + Environment.NewLine;

            string query = wp;
            // PARTIE 1: Pièce surchargé/Etape en bundle non reconnue/Nb de pièce sur Etane différent dans la pièce father
            query += "SELECT '*** '+CAST(ffeL.FFE_COM as varchar) as FFE_ID, refWkCh.CPY_ID as CPY_ID," + Environment.NewLine;

            query += "ffeL.FFE_COM as FFE_COM, ffeL.FFE_DWG as FFE_DWG, ffeL.FFE_PRF as FFE_RP, ffeL.FFE_RS as FFE_RS, " + Environment.NewLine;
            query += "ffeL.FFE_PRF as FFE_PRF, ffeL.FFE_MAT as FFE_MAT, ffeL.FFE_TRT as FFE_TRT, ffeL.FFE_CAT as FFE_CAT, ffeL.FFE_LEN as FFE_LEN," + Environment.NewLine;
            query += "ffeL.FFE_WDT as FFE_WDT, ffeL.FFE_THK as FFE_THK,ffeL.FFE_CNC as FFE_CNC, ffrC.CPT_ID as FFE_MEF, ffeL.FFE_DAT_END as FFE_DAT_END," + Environment.NewLine;
            // FFE_DUR comes from the father nest's ND_CPT, and FFE_NEST from the nest's ND_FATHER.
            query += "ndFather.ND_CPT as FFE_DUR, ffeL.FFE_TYP as FFE_TYP, ndFF.ND_FATHER as FFE_NEST, pote.PNE_ORD as FFE_OPE," + Environment.NewLine;
            query += "pote.PNE_DES as FFE_DES, ffeL.FFE_CL as FFE_CL, ffeL.FFE_FO as FFE_FO, ffeL.FFE_QTY as FFE_QTY, ffeL.FFE_CHU as FFE_CHU," + Environment.NewLine;
            query += "ffeL.FFE_BON as FFE_BON, 1 as FFE_FLG, ndFF.ND_ID as FFE_GUID, ndFF.WS_ID as WS_ID, ffeL.FFE_DAT_DEB as FFE_DAT_DEB" + Environment.NewLine;

            query += "FROM FeedBackFbkError as ffeL " + Environment.NewLine;
            query += "INNER join Nest as ndFF on ndFF.ND_ID = ffeL.FFE_GUID" + Environment.NewLine;
            query += "INNER JOIN PoleEntityLinks as entpote ON entpote.PNL_ID = ndFF.PNL_ID " + Environment.NewLine;
            query += "INNER JOIN Poles as pote ON pote.POL_ID = entpote.POL_ID " + Environment.NewLine;

            // This inner join drops any error whose nest has no father in cteFatherPart.
            query += "INNER join cteFatherPart ndFather on ndFF.ND_FATHER = ndFather.ND_ID" + Environment.NewLine;
            query += "INNER JOIN Primitives as pRfLnk ON pRfLnk.PRF_ID = ndFF.PRF_ID" + Environment.NewLine;
            query += "INNER JOIN Categories as ffrC ON ffrC.CAT_ID = pRfLnk.CAT_ID" + Environment.NewLine;

            // Both work-charge joins are LEFT, so CPY_ID may be NULL; the outer CPY_ID filter then
            // removes such rows, because NULL = n is never true.
            query += "LEFT JOIN WorkChargeLinks as refWkChL on refWkChL.PRF_ID = pRfLnk.PRF_ID" + Environment.NewLine;
            query += "LEFT JOIN CsltFact.dbo.WorkCharges as refWkCh on refWkCh.WCH_ID = refWkChL.WCH_ID" + Environment.NewLine;
            // Keeps a row only when the pole's PNE_ID is one of the four listed values and differs
            // from the category's pne_id.
            query += "where pote.PNE_ID <> ffrC.pne_id AND pote.PNE_ID in (350,352,358,361)" + Environment.NewLine;


            //PARTIE 2: Etapes en bundle non reconnu par trigramme et dont la pièce ne possède pas d'étape debitage ou autres ptocess bundle
            query += " UNION ALL " + Environment.NewLine;

            
            // Branch 2 sets the flag to 2 and prefixes ND_ID instead, so ND_ID 57 gives '*** 57'.
            query += "SELECT '*** '+CAST(nd.ND_ID as varchar) as FFE_ID, RWCH.CPY_ID as CPY_ID," + Environment.NewLine;
            // The alias FFE_WVL has no effect, because the column takes the first branch's name,
            // FFE_NEST; FFE_RP and FFE_PRF both receive PRF_NA here.
            query += "ffe.FFE_COM, ffe.FFE_DWG, prf.PRF_NA, ffe.FFE_RS, prf.PRF_NA, ffe.FFE_MAT," +
                     "ffe.FFE_TRT, ffe.FFE_CAT, ffe.FFE_LEN, ffe.FFE_WDT, ffe.FFE_THK, ffe.FFE_CNC," +
                     "prf.CPT_ID as FFE_MEF, ffe.FFE_DAT_END, pnd.ND_CPT as FFE_DUR, ffe.FFE_TYP, " +
                     "nd.ND_FATHER as FFE_WVL, pot.PNE_ORD as FFE_OPE, pot.PNE_DES as FFE_DES, ffe.FFE_CL, ffe.FFE_FO," +
                     "ffe.FFE_QTY, ffe.FFE_CHU, ffe.FFE_BON, 2, ffe.FFE_GUID, ffe.WS_ID, ffe.FFE_DAT_DEB" + Environment.NewLine;

            query += "FROM FeedBackFbkError AS ffe" + Environment.NewLine;
            query += "INNER JOIN cteNestByWS AS nd ON nd.ND_ID = ffe.FFE_GUID" + Environment.NewLine;
            query += "INNER JOIN PoleEntityLinks as pnll ON pnll.PNL_ID = nd.PNL_ID" + Environment.NewLine;
            query += "INNER JOIN Categories AS CATprf ON CATprf.CAT_ID = pnll.CAT_ID" + Environment.NewLine;
            query += "INNER JOIN Poles AS pot ON pot.POL_ID = pnll.POL_ID" + Environment.NewLine;
           
            query += "INNER JOIN Primitives AS prf ON prf.PRF_ID = nd.PRF_ID" + Environment.NewLine;
            // Joining cteNestByWS a second time for the father limits this branch to nests whose
            // father is also in that CTE; pot3 is the father's pole.
            query += "INNER JOIN cteNestByWS as pnd ON pnd.ND_ID = nd.ND_FATHER" + Environment.NewLine;
            query += "INNER JOIN PoleEntityLinks as pnll2 ON pnll2.PNL_ID = pnd.PNL_ID" + Environment.NewLine;
            query += "INNER JOIN Poles AS pot3 ON pot3.POL_ID = pnll2.POL_ID" + Environment.NewLine;

            query += "LEFT JOIN WorkChargeLinks AS rwch ON rwch.PRF_ID = prf.PRF_ID" + Environment.NewLine;

            // Kept nests have a category name containing 'Poutre', sit on a pole outside the six
            // listed PNE_ID values, and have a father on a pole named 'Assembly' or 'Module'.
            query += "WHERE CATprf.CAT_NA LIKE '%Poutre%'" + Environment.NewLine;
            query += "AND pot.PNE_ID NOT IN  (350,352,358,361,1049,1130) " + Environment.NewLine;
            query += "AND pot3.PNE_NA IN ('Assembly', 'Module')" + Environment.NewLine;

            // The outer filter keeps the requested company, and order by 1 sorts on the '*** '
            // strings as text, so '*** 10' comes before '*** 9'.
            query += ") select * from cteError where CPY_ID = " + cpyId.ToString() + " order by 1" + Environment.NewLine;

            return query;
        }

        private static string GetWSErrorBarsByCpyId(bool filterOnWS, string strJoin = null, string strWhere = null)
        {
            string query = "SELECT ffe.* FROM FeedBackFbkError AS ffe" + Environment.NewLine;
            query += "INNER JOIN Nest AS nd ON nd.ND_ID = ffe.FFE_GUID" + Environment.NewLine;
            query += "WHERE ffe.CPY_ID = @CpyID" + Environment.NewLine;
            // filterOnWS must agree with whether @WSID gets added; the public methods pass wsId >
            // 0, the same test GetQuarantineAll uses before adding it.
            if (filterOnWS)
            {
                query += "AND ffe.WS_ID = @WSID" + Environment.NewLine;
            }
            if (strJoin != null)
            {
                query += "AND ffe.FFE_GUID IN (SELECT nd.ND_ID FROM Nest nd " + strJoin + ")" + Environment.NewLine;
            }
            if (strWhere != null)
            {
                query += "AND ffe.FFE_GUID IN (SELECT nd.ND_ID FROM Nest nd " + strJoin + " WHERE " + strWhere + ")" + Environment.NewLine;
            }
            return query;
        }


        /// <summary>
        /// Returns errors on nests whose primitive's category name contains 'Poutre'; a wsId of 0
        /// or the default -1 means no workstation filter.
        /// </summary>
        public static FeedBackFbkError_Table GetQuarantineAllErrorBarsByCpyId(int cpyId, int wsId = -1)
        {
            string query = GetWSErrorBarsByCpyId(wsId > 0,
                "INNER JOIN Primitives prf ON prf.PRF_ID = nd.PRF_ID INNER JOIN Categories cat ON cat.CAT_ID = prf.CAT_ID",
                "cat.CAT_NA LIKE '%Poutre%'");
            return GetQuarantineAll(cpyId, wsId, query);
        }

        public static FeedBackFbkError_Table GetQuarantineLonePartsErrorByCpyId(int cpyId, int wsId = -1)
        {
            // The LEFT JOIN keeps every Nest row; the condition then keeps only those whose father
            // record is missing.
            string query = GetWSErrorBarsByCpyId(wsId > 0, "LEFT JOIN Nest ndFather ON nd.ND_FATHER = ndFather.ND_ID", "ndFather.ND_ID IS NULL");
            return GetQuarantineAll(cpyId, wsId, query);
        }
        
        /// <summary>
        /// Only strJoin is passed, so the pole condition in the inner join's ON clause is the only
        /// filter: nests whose pole PNE_ID is one of the four listed values.
        /// </summary>
        public static FeedBackFbkError_Table GetQuarantineBundleErrorBarsByCpyId(int cpyId, int wsId = -1)
        {
            string query = GetWSErrorBarsByCpyId(wsId > 0,
                "INNER JOIN PoleEntityLinks pnl ON pnl.PNL_ID = nd.PNL_ID INNER JOIN Poles pol ON pol.POL_ID = pnl.POL_ID AND pol.PNE_ID IN (350,352,358,361)");
            return GetQuarantineAll(cpyId, wsId, query);
        }

        private static FeedBackFbkError_Table GetQuarantineAll(int cpyId, int wsId, string query)
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CpyID", System.Data.DbType.Int32, cpyId);
            if (wsId > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@WSID", System.Data.DbType.Int32, wsId);
            }
            SP_DataTable tbl = null;
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false);

            return new FeedBackFbkError_Table(tbl);
        }
        #endregion

        /// <summary>
        /// Uses the adapter from the latest GetQuarantineAll; before any load the field is still
        /// null.
        /// </summary>
        internal static void Save(FeedBackFbkError_Table tblFeedBackFbkError)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblFeedBackFbkError);
        }
    }
}

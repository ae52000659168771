/*
 * Builds SQL text against the part views and runs it through ConnexionManager.Default, returning
 * either an open reader, a filled table or an array of part ids. The phase query is put together
 * in a StringBuilder from fixed clauses, optional conditions and the element-collection condition,
 * and gets a second UNIONed branch when Param.bPreAssemblage is set. The three GetPartWith methods
 * share one pattern: one integer parameter, a loop over distinct prtId values, and an array as the
 * result. Readers that are returned stay open, so the caller must close them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        public static DbDataReader drPartForSelectPhase(ContractElementDefCollection BradavanElement, bool checkQuantity, bool productManagement)
        {
            StringBuilder strb = new StringBuilder();
            DbCommand dbCommand;

            strb.AppendLine("SELECT DISTINCT");
            strb.AppendLine("                plmPartView.asyId, ");
            strb.AppendLine("                plmPartView.needRedoFlags, ");
            strb.AppendLine("                plmPartView.prtNumber, ");
            strb.AppendLine("                plmPartView.prtDesignation, ");
            strb.AppendLine("                plmPartView.prtDenomination, ");
            strb.AppendLine("                plmQtyPartLinkFilterView.qtyPerQuantityRequired,");
            // PartWeight.DbField supplies the weight column expression for the plmPartView alias.
            // Both branches build it the same way because UNION needs matching column lists.
            strb.AppendLine("                " + NormeLin.Base.Tools.PartWeight.DbField("plmPartView", false) + ",");
            strb.AppendLine("                plmQtyPartLinkFilterView.reqConfirmed ");
            strb.AppendLine("   FROM         plmPartView");
            strb.AppendLine("INNER JOIN     plmQtyPartLinkFilterView ON plmPartView.prtId = plmQtyPartLinkFilterView.prtId AND plmQtyPartLinkFilterView.prdId =  @5");
            // Starting with "WHERE 1 = 1" lets each condition that follows begin with AND,
            // whichever optional ones are present.
            strb.AppendLine("   WHERE 1 = 1");
            if (Param.bPreAssemblage)
                strb.AppendLine(" AND plmPartView.prtAssemblySequence = false ");

            if (productManagement)
            {
                // Append adds no line break here, so the trailing space is what keeps this
                // condition apart from the next AND.
                strb.Append("AND prlNomMainFlag = false ");
            }
            strb.AppendLine("AND plmPartView.projCommercialCode = @4 ");
            strb.AppendLine("AND plmQtyPartLinkFilterView.prtExclude = false");
            // The element-collection condition ends each branch, so in the UNION form each SELECT
            // applies it to its own rows.
            strb.AppendLine(sConditionForElementCollection(BradavanElement, false));

            if (Param.bPreAssemblage)
            {
                // UNION, unlike UNION ALL, drops duplicate rows, so a part that both branches
                // match is returned once.
                strb.AppendLine("UNION");

                strb.AppendLine("SELECT DISTINCT");
                strb.AppendLine("                plmPartView.asyId, ");
                strb.AppendLine("                plmPartView.needRedoFlags, ");
                strb.AppendLine("                plmPartView.prtNumber, ");
                strb.AppendLine("                plmPartView.prtDesignation, ");
                strb.AppendLine("                plmPartView.prtDenomination, ");
                strb.AppendLine("                plmQtyPartLinkFilterView.qtyPerQuantityRequired,");
                strb.AppendLine("                " + NormeLin.Base.Tools.PartWeight.DbField("plmPartView", false) + ",");
                strb.AppendLine("                plmQtyPartLinkFilterView.reqConfirmed ");
                strb.AppendLine("   FROM         plmPartView");
                // The second branch keeps only parts that have a link whose assembly equals the
                // part's own asyId and whose product is @5.
                strb.AppendLine("INNER JOIN     plmPartLinkView ON plmPartView.prtId = plmPartLinkView.prl_prtId");
                strb.AppendLine("                                               AND plmPartLinkView.prl_asyId = plmPartView.asyId");
                strb.AppendLine("INNER JOIN     plmQtyPartLinkFilterView ON plmPartView.prtId = plmQtyPartLinkFilterView.prtId AND plmQtyPartLinkFilterView.prdId =  @5");
                strb.AppendLine("   WHERE 1 = 1");
                if (productManagement)
                {
                    strb.Append("AND prlNomMainFlag = false ");
                }
                strb.AppendLine("AND plmPartView.projCommercialCode = @4 ");
                strb.AppendLine("AND plmPartLinkView.prl_prdId =  @5");
                strb.AppendLine("AND plmQtyPartLinkFilterView.prtExclude = false");
                strb.AppendLine(sConditionForElementCollection(BradavanElement, false));
            }
            if (strb.ToString().Trim() != string.Empty)
            {
                dbCommand = ConnexionManager.Default.GetCommand(strb.ToString());
                // CommandTimeout is in seconds, so 2 * 60 gives the query 120 seconds.
                dbCommand.CommandTimeout = 2 * 60;
                return ConnexionManager.Default.GetReader(dbCommand);
            }
            return null;
        }

        /// <summary>
        /// Returns a table of distinct pceId, pceNumber and pceDenomination ordered by
        /// denomination. The data adapter is stored in the shared field _da, so each call replaces
        /// the previous one.
        /// </summary>
        public static DataTable drForSelectSubAssembly(IEnumerable<ITabGenericIntIntIntFloat> bradavanPceInfos)
        {
            DbCommand dbCommand;
            DataTable dtRes = null;
            string sSQL = "select distinct pceId, pceNumber, pceDenomination from plmPartView Order by plmPartView.pceDenomination";
            if (!string.IsNullOrWhiteSpace(sSQL))
            {
                DbDataAdapter drd = ConnexionManager.Default.GetSPTableEtDataAdapter(out dbCommand, out dtRes, sSQL);
                _da = drd;
                dbCommand.CommandTimeout = 2 * 60;
                // The piece info list is bound to the command as @pceInfoData through the PlmMain
                // connection manager's list-parameter helper.
                ConnexionManager.PlmMain.AddIntIntIntFloatListParameter(dbCommand, "@pceInfoData", bradavanPceInfos);
                return dtRes;
            }
            return null;
        }

        /// <summary>
        /// Returns an open reader with the designation, denomination, number and id of each
        /// distinct part whose assembly number equals iNumAssembly. The caller must close the
        /// reader.
        /// </summary>
        public static DbDataReader drDistinctPartForAssembly(int iNumAssembly)
        {
            DbCommand dbCommand;
            string sSQL = "";
            sSQL += "SELECT DISTINCT plmPartView.prtDesignation, plmPartView.prtDenomination, plmPartView.prtNumber , plmPartView.prtId FROM plmPartView WHERE plmPartView.asyNumber = @asyNumber";

            dbCommand = ConnexionManager.Default.GetCommand(sSQL);
            ConnexionManager.Default.AddParameter(dbCommand, "@asyNumber", System.Data.DbType.Int32, iNumAssembly);

            return ConnexionManager.Default.GetReader(dbCommand);
        }

        /// <summary>
        /// Collects the distinct prtId values of cad pieces that use profile prfId. The array is
        /// empty when no piece matches.
        /// </summary>
        public static int[] GetPartWithProfile(int prfId)
        {
            var sSQL = string.Empty;
            sSQL += "SELECT DISTINCT prtId FROM cadPieceView ";
            sSQL += "WHERE prfId = @prfId ";

            var dbCommand = ConnexionManager.Default.GetCommand(sSQL);
            ConnexionManager.Default.AddIntParameter(dbCommand, "prfId", prfId);

            var bradavanPrtIds = new List<int>();
            // The using block closes the reader even if a ToInt32 conversion throws part way
            // through the loop.
            using (var dbRead = ConnexionManager.Default.GetReader(dbCommand))
            {
                while (dbRead.Read())
                {
                    bradavanPrtIds.Add(dbRead["prtId"].ToInt32());
                }
                dbRead.Close();
            }
            return bradavanPrtIds.ToArray();
        }

        /// <summary>
        /// Works the same way as the profile lookup, matching cad pieces on matId instead.
        /// </summary>
        public static int[] GetPartWithMaterial(int matId)
        {
            var sSQL = string.Empty;
            sSQL += "SELECT DISTINCT prtId FROM cadPieceView ";
            sSQL += "WHERE matId = @matId ";

            var dbCommand = ConnexionManager.Default.GetCommand(sSQL);
            ConnexionManager.Default.AddIntParameter(dbCommand, "matId", matId);

            var bradavanPrtIds = new List<int>();
            using (var dbRead = ConnexionManager.Default.GetReader(dbCommand))
            {
                while (dbRead.Read())
                {
                    bradavanPrtIds.Add(dbRead["prtId"].ToInt32());
                }
                dbRead.Close();
            }
            return bradavanPrtIds.ToArray();
        }

        /// <summary>
        /// Works the same way, except that the treatment id is matched against the tdtId column of
        /// the design-treatment view.
        /// </summary>
        public static int[] GetPartWithTreatment(int trtId)
        {
            var sSQL = string.Empty;
            sSQL += "SELECT DISTINCT prtId FROM plmTrtDesignTreatmentView ";
            sSQL += "WHERE tdtId = @trtId ";

            var dbCommand = ConnexionManager.Default.GetCommand(sSQL);
            ConnexionManager.Default.AddIntParameter(dbCommand, "trtId", trtId);

            var bradavanPrtIds = new List<int>();
            using (var dbRead = ConnexionManager.Default.GetReader(dbCommand))
            {
                while (dbRead.Read())
                {
                    bradavanPrtIds.Add(dbRead["prtId"].ToInt32());
                }
                dbRead.Close();
            }
            return bradavanPrtIds.ToArray();
        }
    }
}

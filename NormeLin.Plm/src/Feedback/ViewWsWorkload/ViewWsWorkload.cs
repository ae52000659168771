/*
 * Provides a read-only workload summary per workstation for one company.
 * ViewWsWorkload_Factory.GetByCpyId assembles a single aggregate SQL query and binds the company
 * id, an optional list of workstation ids and two flags taken from a module check and a local
 * setting. It then fills an SP_DataTable and wraps it in ViewWsWorkload_Table, whose rows expose
 * the columns through ViewWsWorkload_Row. Each result row is one company and workstation with
 * summed time, quantity and weight. The table throws on any save, so results can only be read.
 */
using System;
using System.Data;

namespace NormeLin.Plm.Feedback.ViewWsWorkload {
#region Diagnostic
    #region "Table"


    public class ViewWsWorkload_Table : Table<ViewWsWorkload_Row> {

        public ViewWsWorkload_Table(SP_DataTable dt) : base(dt) { }
        public ViewWsWorkload_Table() : base() { }

        /// <summary>
        /// Only CPY_ID, WS_ID and WS_NAM are declared here, with WS_ID as key and an empty id field
        /// name; the VWW_ totals read by ViewWsWorkload_Row come from aliases in the query.
        /// </summary>
        protected override void SetDescription() {
            nomTable = "ViewWsWorkload";
            CreateStandardColumn();
            CreateKey("WS_ID");
            sChampId = "";

            CreateColumn("CPY_ID", "WS_ID", "WS_NAM");
        }


        protected override void GoFactorySave() {
            // Any save attempt throws InvalidOperationException, so changes made to rows are never
            // written back through this table.
            throw new InvalidOperationException(
            "Impossible de modifier des valeurs dans la vue ViewWsWorkload");
        }

    }
    #endregion
    #region "Factory"

    public static class ViewWsWorkload_Factory {
        public static ViewWsWorkload_Table GetByCpyId(int cpyId, int[] wsIdList = null)
        {
            string sSql = null;
            System.Data.Common.DbCommand cmd = null;

            // Every sum uses the same test: a row counts when ETA_CNC equals @CNC or
            // II_INSTALL_INSU is 0, and otherwise adds 0. Time is process time plus stop time
            // divided by 60.0, whose decimal literal avoids integer division. Quantity is
            // ELI_INIT_QTY minus both scrap counts, a null scrap counting as 0; for example 10
            // minus 2 and null gives 8. Weight multiplies that quantity by ETE_WEIGHT, else
            // ETC_WEIGHT, else EA_WEIGHT, then adds AGD_WGT_QTY; SUM skips the row if that
            // expression is null.
            sSql = sSql + "SELECT" + System.Environment.NewLine;
            //CpyId
            sSql = sSql + "       pic.CPY_ID" + System.Environment.NewLine;
            //Ws
            sSql = sSql + "       ,agd.WS_ID" + System.Environment.NewLine;
            //Nom du poste
            sSql = sSql + "       ,ws.WS_NAM" + System.Environment.NewLine;
            //Cumul des temps d'utilisation
            sSql = sSql + "       ,SUM(isnull(CASE WHEN ETA_CNC = @CNC THEN (agd.AGD_PROCESS_TIM + agd.AGD_PROCESS_STP_TIM)/60.0 WHEN iic.II_INSTALL_INSU = 0 THEN (agd.AGD_PROCESS_TIM + agd.AGD_PROCESS_STP_TIM)/60.0 ELSE 0 END,0)) As VWW_TIME" + System.Environment.NewLine;
            //Quantité estimée
            sSql = sSql + "       ,SUM(isnull((CASE WHEN ETA_CNC = @CNC THEN eli.ELI_INIT_QTY WHEN iic.II_INSTALL_INSU = 0 THEN eli.ELI_INIT_QTY ELSE 0 END) - isnull(aef.AEF_SCRAP_SN,0) - isnull(aef.AEF_SCRAP_RW, 0),0.0)) As VWW_QUANTITY" + System.Environment.NewLine;
            //Poids estimé
            sSql = sSql + "       ,SUM(isnull((CASE WHEN ETA_CNC = @CNC THEN eli.ELI_INIT_QTY WHEN iic.II_INSTALL_INSU = 0 THEN eli.ELI_INIT_QTY ELSE 0 END) - isnull(aef.AEF_SCRAP_SN,0) - isnull(aef.AEF_SCRAP_RW, 0),0.0) * ISNULL(ete.ETE_WEIGHT, ISNULL(etc.ETC_WEIGHT, (ea.EA_WEIGHT))) + agd.AGD_WGT_QTY) As VWW_WEIGHT" + System.Environment.NewLine;

            // Most joins below match on CPY_ID, POH_ID, POI_ID and PIL_ID and turn a null
            // pic.PNL_ID into 0 before comparing, since a null never equals anything in SQL.
            sSql = sSql + " FROM PON_ITEM_LINE pic" + System.Environment.NewLine;
            sSql = sSql + " LEFT OUTER JOIN PTN_TAB_SCLEAN ptc " + System.Environment.NewLine;
            sSql = sSql + " 	ON     ptc.CPY_ID = pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + " 	   AND ptc.POH_ID = pic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + " 	   AND ptc.POI_ID = pic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + " 	   AND ptc.PIL_ID = pic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + " 	   AND ptc.PNL_ID = CASE WHEN pic.PNL_ID IS NULL THEN 0 ELSE pic.PNL_ID END" + System.Environment.NewLine;
            sSql = sSql + " INNER JOIN ELM_LOC_IND eli" + System.Environment.NewLine;
            // The element is ptc.ELI_ID only when pic has a PNL_ID and a ptc row matched;
            // otherwise pic.ELI_ID is used. Only the element's last node is joined.
            sSql = sSql + "ON eli.ELI_ID = CASE WHEN pic.PNL_ID IS NULL THEN pic.ELI_ID ELSE CASE WHEN ptc.ELI_ID IS NULL THEN pic.ELI_ID ELSE ptc.ELI_ID END END" + System.Environment.NewLine
                        + "		             AND eli.ELI_LAST_NODE = 1" + System.Environment.NewLine;
            // An ete row is kept only while it is valid at the server's current time (no start
            // date or already started, no expiry or not yet expired) and when ETE_ID contains no
            // backslash, slash or tilde; the C# escape \\ becomes a single backslash in the SQL.
            sSql = sSql + "LEFT OUTER JOIN ELE_TAB_ELT ete" + System.Environment.NewLine
                        + "	ON ete.CPY_ID = eli.ELI_CPY_ID" + System.Environment.NewLine
                        + "	AND ete.PAG_ID = eli.ELI_PAG_ID" + System.Environment.NewLine
                        + "	AND ete.ELI_ID = eli.ELI_ID" + System.Environment.NewLine
                        + "	AND (ete.ETE_VALO_DATE IS NULL OR ete.ETE_VALO_DATE <= GETDATE())" + System.Environment.NewLine
                        + "	AND (ete.ETE_EXPIR_DATE IS NULL OR ete.ETE_EXPIR_DATE > GETDATE())" + System.Environment.NewLine
                        + "	AND ete.ETE_ID NOT LIKE '%[\\/~]%'" + System.Environment.NewLine;
            // Unlike ete, the ea validity date is compared with the client's DateTime.Now, written
            // into the text as an ISO 8601 literal, so the statement text differs on every call.
            // Being an inner join, it drops elements that have no ea row.
            sSql = sSql + "INNER JOIN ELE_TAB_ETA ea" + System.Environment.NewLine
                        + "	ON ea.CPY_ID = eli.ELI_CPY_ID" + System.Environment.NewLine
                        + "	AND ea.PAG_ID = eli.ELI_PAG_ID" + System.Environment.NewLine
                        + "	AND ea.ELI_ID = eli.ELI_ID" + System.Environment.NewLine
                        + "	AND (ea.ETA_VALO_DATE IS NULL OR ea.ETA_VALO_DATE <= '" + ValvoNia.Base.Tools.DateTimeFunctions.DateTimeToStringIso8601(DateTime.Now) + "')" + System.Environment.NewLine;
            //On join sur le cpy_id car on prends que des eltc standard
            sSql = sSql + " LEFT OUTER JOIN ELE_TAB_ELC etc" + System.Environment.NewLine;
            sSql = sSql + "                  ON etc.CPY_ID = 1" + System.Environment.NewLine;
            sSql = sSql + "                 AND etc.PAG_ID = ea.PAG_ID" + System.Environment.NewLine;
            // This fragment ends without a newline; the next one begins with a space, which keeps
            // the SQL tokens apart.
            sSql = sSql + "                 AND etc.ELC_ID = ea.EA_LENGTH";

            //On utilise la vue pour accèder au "consumed part" des assmepl,stru de niv ASS_LVL_NUM - 1
            sSql = sSql + " INNER JOIN VIEW_GET_PIL_INFO_BY_NIV vpi" + System.Environment.NewLine;
            sSql = sSql + "         ON vpi.CPY_ID = pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "        AND vpi.POH_ID = pic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "        AND vpi.POI_ID = pic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "        AND vpi.PIL_ID = pic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "        AND vpi.ASS_TYPE = 3" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN PON_ITEM_INFO_INST iii" + System.Environment.NewLine;
            sSql = sSql + "              ON iii.CPY_ID = vpi.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND iii.POH_ID = vpi.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND iii.POI_ID = vpi.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND iii.PIL_ID = vpi.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND iii.PNL_ID = CASE WHEN vpi.PNL_ID IS NULL THEN 0 ELSE vpi.PNL_ID END" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN ACE_INST_AEC aec" + System.Environment.NewLine;
            sSql = sSql + "              ON aec.CPY_ID = iii.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND aec.POH_ID = iii.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND aec.POI_ID = iii.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND aec.PIL_ID = iii.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND aec.INF_ID = iii.INF_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND aec.INS_ID = iii.INS_ID" + System.Environment.NewLine;
            // The joined key is vpi.CPI_ID alone, or CPI_ID, a dash and PNL_ID when a panel is
            // set; for instance CPI_ID 'A' with PNL_ID 7 gives 'A-7'. Although this is a left
            // join, the AEC_ACTIVE_FLAG = 1 test in the WHERE clause removes rows with no aec
            // match, because a null flag fails that test.
            sSql = sSql + "            AND aec.AEC_ID = CASE WHEN vpi.PNL_ID IS NULL THEN vpi.CPI_ID ELSE vpi.CPI_ID + '-' + CONVERT(VARCHAR(12), vpi.PNL_ID) END" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN PDG_OBJECT_DESIGN_SYMBOL ods" + System.Environment.NewLine;
            sSql = sSql + "              ON ods.CPY_ID = aec.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND ods.SYM_TYP_NUM = aec.AEC_OWN_SYS" + System.Environment.NewLine;
            sSql = sSql + "            AND ods.OBJ_ID = aec.AEC_OWN_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND ods.OBJ_ELM_ID = aec.AEC_OWN_NODE" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN PDG_DESIGN_ELEMENT de" + System.Environment.NewLine;
            sSql = sSql + "              ON de.CPY_ID = ods.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND de.DES_TYP_NUM = ods.DES_TYP_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND de.DES_PRJ_NUM = ods.DES_PRJ_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND de.DES_NUM = ods.DES_NUM" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN PDG_DESIGN_FILE_LINK fl" + System.Environment.NewLine;
            sSql = sSql + "              ON fl.CPY_ID = de.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND fl.DES_TYP_NUM = de.DES_TYP_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND fl.DES_PRJ_NUM = de.DES_PRJ_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND fl.DES_NUM = de.DES_NUM" + System.Environment.NewLine;
            sSql = sSql + "            AND fl.CPY_ID = 1" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN ACT_TAB_ACT act" + System.Environment.NewLine;
            sSql = sSql + "              ON act.CPY_ID = iii.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND act.POH_ID = iii.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND act.POI_ID = iii.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND act.PIL_ID = iii.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND act.INF_ID = iii.INF_ID" + System.Environment.NewLine;
            sSql = sSql + "            AND act.INS_ID = iii.INS_ID" + System.Environment.NewLine;

            sSql = sSql + " LEFT OUTER JOIN FLG_TAB_IFC ifc" + System.Environment.NewLine;
            // When no act row matches, ifc is matched on the element's keys instead, with ACT_TYP
            // and ACT_NOD taken as 0; otherwise the act keys are used.
            sSql = sSql + "              ON ifc.CPY_ID = CASE WHEN act.CPY_ID IS NULL THEN eli.ELI_CPY_ID ELSE act.CPY_ID END" + System.Environment.NewLine;
            sSql = sSql + "            AND ifc.PAG_ID = CASE WHEN act.CPY_ID IS NULL THEN eli.ELI_PAG_ID ELSE act.PAG_ID END" + System.Environment.NewLine;
            sSql = sSql + "            AND ifc.ACT_TYP = CASE WHEN act.CPY_ID IS NULL THEN 0 ELSE act.ACT_TYP END" + System.Environment.NewLine;
            sSql = sSql + "            AND ifc.ACT_ID = CASE WHEN act.CPY_ID IS NULL THEN eli.ELI_ID ELSE act.ACT_ID END" + System.Environment.NewLine;
            sSql = sSql + "            AND ifc.ACT_NOD = CASE WHEN act.CPY_ID IS NULL THEN 0 ELSE act.ACT_NOD END" + System.Environment.NewLine;

            // Although left-joined, iic is in effect required: ws is inner-joined on iic columns
            // and the WHERE clause tests iic.II_INSTALL_NUM, and both fail on nulls.
            sSql = sSql + "  LEFT OUTER JOIN ELM_INST_IIC iic" + System.Environment.NewLine;
            sSql = sSql + "               ON iic.CPY_ID = pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND iic.POH_ID = pic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND iic.POI_ID = pic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND iic.PIL_ID = pic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND iic.PNL_ID = CASE WHEN pic.PNL_ID IS NULL THEN 0 ELSE pic.PNL_ID END" + System.Environment.NewLine;


            // Inner join: only lines with at least one agd row are counted, and each agd row adds
            // its own contribution to the sums.
            sSql = sSql + "  INNER JOIN AGD_INSTALL_AGD agd" + System.Environment.NewLine;
            sSql = sSql + "          ON agd.CPY_ID = pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "         AND agd.POH_ID = pic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "         AND agd.POI_ID = pic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "         AND agd.PIL_ID = pic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "         AND agd.PNL_ID = CASE WHEN pic.PNL_ID IS NULL THEN 0 ELSE pic.PNL_ID END" + System.Environment.NewLine;

            sSql = sSql + "  INNER JOIN ACE_TAB_ACE ace" + System.Environment.NewLine;
            sSql = sSql + "          ON ace.CPY_ID = agd.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "         AND ace.ACE_ID = agd.ACE_ID" + System.Environment.NewLine;

            // sxk is matched through agd.AGD_ADDRESS_ID and leads to dorrevik, which the nest join
            // below depends on.
            sSql = sSql + "  LEFT OUTER JOIN STM_INSTALL_SXK sxk" + System.Environment.NewLine;
            sSql = sSql + "               ON sxk.CPY_ID = agd.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND sxk.POH_ID = agd.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND sxk.POI_ID = agd.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND sxk.PIL_ID = agd.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND sxk.PNL_ID = agd.PNL_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND sxk.SXK_ID = agd.AGD_ADDRESS_ID" + System.Environment.NewLine;

            sSql = sSql + "  LEFT OUTER JOIN SDG_TAB_DORREVIK dorrevik" + System.Environment.NewLine;
            sSql = sSql + "               ON dorrevik.CPY_ID = sxk.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND dorrevik.DORREVIK_ID = sxk.DORREVIK_ID" + System.Environment.NewLine;

            //On ne join pas l'AEF pour l'avancement global dans le cas de la prod asssemblage (qui n'importe rien)
            sSql = sSql + "  LEFT OUTER JOIN AEF_END_DETAIL_FACTORY aef" + System.Environment.NewLine;
            // When @PRO_FOL_AVA is 1, each CASE yields NULL, no comparison can be true and no aef
            // row ever joins; the scrap terms in the sums then fall back to 0 through isnull.
            sSql = sSql + "               ON CASE WHEN @PRO_FOL_AVA <> 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN aef.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "                      END" + System.Environment.NewLine;
            sSql = sSql + "                  = iic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND CASE WHEN @PRO_FOL_AVA <> 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN aef.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "                      END" + System.Environment.NewLine;
            sSql = sSql + "                  = iic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND CASE WHEN @PRO_FOL_AVA <> 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN aef.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "                       END" + System.Environment.NewLine;
            sSql = sSql + "                  = iic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND CASE WHEN @PRO_FOL_AVA <> 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN aef.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "                       END" + System.Environment.NewLine;
            sSql = sSql + "                  = iic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "              AND CASE WHEN @PRO_FOL_AVA <> 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN aef.PNL_ID" + System.Environment.NewLine;
            sSql = sSql + "                       END" + System.Environment.NewLine;
            sSql = sSql + "                  = iic.PNL_ID" + System.Environment.NewLine;

            //Ne pas calculs le nest si on est en assemblage mode prod
            sSql = sSql + "  LEFT OUTER JOIN SDG_NEST_STO nst" + System.Environment.NewLine;
            // The same NULL mechanism applies: with @PRO_FOL_AVA equal to 1 nothing joins.
            // Otherwise a nest must have a quantity of at most 1, be active and have a status of
            // Validated or InProd, with those enum values written as quoted integers.
            sSql = sSql + "               ON CASE WHEN @PRO_FOL_AVA != 1" + System.Environment.NewLine;
            sSql = sSql + "                       THEN nst.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "                       END" + System.Environment.NewLine;
            sSql = sSql + "                    = dorrevik.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "               AND CASE WHEN @PRO_FOL_AVA != 1" + System.Environment.NewLine;
            sSql = sSql + "                        THEN nst.NES_NUM" + System.Environment.NewLine;
            sSql = sSql + "                        END" + System.Environment.NewLine;
            sSql = sSql + "                    = dorrevik.DORREVIK_NEST_NUM" + System.Environment.NewLine;
            sSql = sSql + "               AND CASE WHEN @PRO_FOL_AVA != 1" + System.Environment.NewLine;
            sSql = sSql + "                        THEN nst.NES_QTY" + System.Environment.NewLine;
            sSql = sSql + "                        END" + System.Environment.NewLine;
            sSql = sSql + "                    <= 1" + System.Environment.NewLine;
            sSql = sSql + "               AND CASE WHEN @PRO_FOL_AVA != 1" + System.Environment.NewLine;
            sSql = sSql + "                        THEN nst.NES_ACTIVE_FLAG" + System.Environment.NewLine;
            sSql = sSql + "                        END" + System.Environment.NewLine;
            sSql = sSql + "                    = 1" + System.Environment.NewLine;
            sSql = sSql + "               AND CASE WHEN @PRO_FOL_AVA != 1" + System.Environment.NewLine;
            sSql = sSql + "                        THEN nst.NES_STATUS" + System.Environment.NewLine;
            sSql = sSql + "                        END" + System.Environment.NewLine;
            sSql = sSql + "                    IN ('" + Convert.ToInt32(ValvoNia.Base.PdmObjectStatus.Validated) + "'" + System.Environment.NewLine;
            sSql = sSql + "                      ,'" + Convert.ToInt32(ValvoNia.Base.PdmObjectStatus.InProd) + "')" + System.Environment.NewLine;

            sSql = sSql + "  LEFT OUTER JOIN WSS_WORK_STATION_STEP wss" + System.Environment.NewLine;
            sSql = sSql + "               ON wss.CPY_ID = agd.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "          AND wss.WSS_ID = agd.WSS_ID" + System.Environment.NewLine;

            // Inner join: rows whose iic.WS_ID has no matching workstation are dropped.
            sSql = sSql + "  INNER JOIN WS_WORK_STATION ws" + System.Environment.NewLine;
            sSql = sSql + "        ON ws.CPY_ID = iic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "        AND ws.WS_ID = iic.WS_ID" + System.Environment.NewLine;

            // The company id is the only value bound directly in the filter; the remaining keys
            // come from the joins.
            sSql = sSql + "  WHERE pic.CPY_ID = @CPY_ID" + System.Environment.NewLine;

            // The correlated subquery collects the install numbers of the same line, reading a
            // null PNL_ID as 0, so only iic rows of the line being read qualify.
            sSql = sSql + "    AND iic.II_INSTALL_NUM in (" + System.Environment.NewLine;
            sSql = sSql + "						         SELECT iic2.II_INSTALL_NUM" + System.Environment.NewLine;
            sSql = sSql + "						          FROM ELM_INST_IIC iic2" + System.Environment.NewLine;
            sSql = sSql + "						          WHERE iic2.CPY_ID = pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "						            AND iic2.POH_ID = pic.POH_ID" + System.Environment.NewLine;
            sSql = sSql + "						            AND iic2.POI_ID = pic.POI_ID" + System.Environment.NewLine;
            sSql = sSql + "						            AND iic2.PIL_ID = pic.PIL_ID" + System.Environment.NewLine;
            sSql = sSql + "						            AND iic2.PNL_ID = CASE WHEN pic.PNL_ID IS NULL THEN 0 ELSE pic.PNL_ID END" + System.Environment.NewLine;
            sSql = sSql + "						            GROUP BY iic2.II_INSTALL_NUM" + System.Environment.NewLine;
            sSql = sSql + "						          ) " + System.Environment.NewLine;
            //Il ne faut pas comptabiliser les programmes coupes par erreur
            sSql = sSql + "    AND agd.AGD_PROCESS_TIM > 0 " + System.Environment.NewLine;
            //Sur le moment on prended en compte que les ws cnc, en attendant de pourvoir faire un joureny de l'estimation prod
            sSql = sSql + string.Format("    AND (CASE WHEN {0} = 1 THEN ws.WS_MOD_FLAG & POWER(2," + Convert.ToInt32(WorkStationMode.CncMode) + ") ELSE 1 END) = 1", ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + System.Environment.NewLine;
            // Rows whose chosen name starts with an asterisk are excluded. The name is
            // agd.AGD_NAME when @AGD_NAME_ASS is 1, else the act name, or the element name when no
            // act row matches.
            sSql = sSql + "    AND (CASE WHEN @AGD_NAME_ASS = 1 THEN agd.AGD_NAME ELSE CASE WHEN act.CPY_ID IS NULL THEN eli.ELI_NAM ELSE act.ACT_NAM END END) NOT LIKE '*%'" + System.Environment.NewLine;
            // When @AGD_TEST_ASS is 1, only rows with an empty AGD_NAME remain, and a null name
            // also fails; otherwise the CASE returns '' and every row passes.
            sSql = sSql + "    AND (CASE WHEN @AGD_TEST_ASS = 1 THEN agd.AGD_NAME ELSE '' END) = '' " + System.Environment.NewLine;
            // Unless @PRO_FOL_AVA is 1, workstations with the value-4 bit of WS_MOD_FLAG set are
            // excluded: a flag of 5 gives 5 & 4 = 4 and is dropped, while a flag of 3 gives 0 and
            // stays. With the parameter at 1 the CASE yields 0 and every row passes.
            sSql = sSql + "    AND (CASE WHEN @PRO_FOL_AVA <> 1 THEN ws.WS_MOD_FLAG & POWER(2,2) ELSE 0 END) != POWER(2,2)" + System.Environment.NewLine;
            sSql = sSql + "    AND ace.ACE_ACTIVE_FLAG = 1" + System.Environment.NewLine;
            sSql = sSql + "    AND eli.ELI_ACTIVE_FLAG = 1" + System.Environment.NewLine;
            // The text ends without a newline, but both the optional filter and GROUP BY begin
            // with spaces, so the tokens stay apart.
            sSql = sSql + "    AND aec.AEC_ACTIVE_FLAG = 1";
            if (wsIdList != null)
            {
                // The IN reads the list parameter that is added below under the same name and
                // behind the same null test, so the text and the parameter stay in step.
                sSql = sSql + "    AND agd.WS_ID IN (SELECT * FROM @ID_WS_ID)" + System.Environment.NewLine;
            }
            // Grouping by company, workstation id and name yields one row per workstation, in line
            // with the WS_ID key declared in SetDescription.
            sSql = sSql + " GROUP BY pic.CPY_ID" + System.Environment.NewLine;
            sSql = sSql + "         ,agd.WS_ID" + System.Environment.NewLine;
            sSql = sSql + "         ,ws.WS_NAM"+ System.Environment.NewLine;


            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", cpyId);
            //Tableau des WS a ressortir
            if (wsIdList != null)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@ID_WS_ID", wsIdList);
            }
            // @PRO_FOL_AVA is true when the ProductionScheduling module is present; it switches
            // the aef and nest joins and the workstation flag filter above.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@PRO_FOL_AVA", ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling));
            // The local CNC mode, as the cnc workstation filter above reads it.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@CNC", ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode);


            SP_DataTable sqlTable = null;
            // GetSPTableEtDataAdapter fills sqlTable through the ref argument; the table is then
            // named ViewWsWorkload before being wrapped.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sqlTable);
            sqlTable.TableName = "ViewWsWorkload";

            return new ViewWsWorkload_Table(sqlTable);
        }


        /// <summary>
        /// Returns whatever GetRowCount reports for the name ViewWsWorkload; it does not run the
        /// query that GetByCpyId builds.
        /// </summary>
        public static int NbEnregistrement() {

            return ConnexionManager.PlmMain.GetRowCount("ViewWsWorkload");

        }
    }
    #endregion
    #region "Row"


    /// <summary>
    /// Each property reads or writes the column of the same name through the row indexer and
    /// returns object, so callers convert the value themselves; the VWW_ names match the aliases in
    /// the SELECT list.
    /// </summary>
    public class ViewWsWorkload_Row : Row {

        public object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }

        public object WS_NAM { get { return this["WS_NAM"]; } set { this["WS_NAM"] = value; } }

        public object VWW_TIME { get { return this["VWW_TIME"]; } set { this["VWW_TIME"] = value; } }

        public object VWW_QUANTITY { get { return this["VWW_QUANTITY"]; } set { this["VWW_QUANTITY"] = value; } }

        public object VWW_WEIGHT { get { return this["VWW_WEIGHT"]; } set { this["VWW_WEIGHT"] = value; } }


        public ViewWsWorkload_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public ViewWsWorkload_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// No default values are set for new rows.
        /// </summary>
        public override void SetDefaultValue() {

        }
    }
    #endregion
#endregion
}

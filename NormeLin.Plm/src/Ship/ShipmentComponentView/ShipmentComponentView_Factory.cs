/*
 * Builds SQL text for shipment views, runs it on a database connection and wraps the filled
 * SP_DataTable in a view table type. Each query method collects Cte builder strings and joins them
 * with Cte.Concat. It then usually prepends the Cte.GetTempTablePceLastMachine script and appends
 * either a QueriesFactory pattern filled through string.Format or a hand-written SELECT. Most
 * methods also pass the text through Cte.CteSetRightPartFieldToUse. Parameters are bound as
 * @pArrow plus a key column name, often with @pWeightType. Every query overwrites the shared
 * static adapter field, and most methods read the shared static weight type, so setting shpTypWgt
 * before a call changes what that call returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cn;
using NormeLin.Plm.Ship.Commons;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    /// <summary>
    /// The two static fields below are shared by every caller of every method in this class.
    /// </summary>
    public static class ShipmentComponentView_Factory
    {
        /// <summary>
        /// Receives the adapter returned by GetSPTableEtDataAdapter on every query, so after a call
        /// it holds the adapter of that most recent query and the previous one is replaced.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static WeightType shpTypWgt = 0;

        /// <summary>
        /// Assembly rows keyed by the column named in arrow: COM_ID by default, or CLI_ID from
        /// GetAssembliesByCliId. The same arrow reaches GetCteAssRoot and forms the bound
        /// parameter's name. Any exception while building, running or reading the result is
        /// swallowed and null is returned.
        /// </summary>
        private static ShipmentAssemblyView_Table GetAssembliesByArrow(int id, int? wsId, string arrow = "COM_ID")
        {
            try
            {
                string query = "";
                List<string> cteList = new List<string>();
                // All five quantity builders get false and no shipment id is bound here;
                // GetAssembliesByComAndShipId passes true and binds @pArrowSHP_ID.
                cteList.Add(Cte.GetCteAssPdsSur(false));
                cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
                cteList.Add(Cte.GetCtePkgPceQtyByAss(wsId, false));
                cteList.Add(Cte.GetCteShpAssQty(wsId, false, null));
                cteList.Add(Cte.GetCteShpPceQtyByAss(wsId, false));
                cteList.Add(Cte.GetCteAssRoot(arrow));

                query += Cte.Concat(cteList);
                // Prepending the temp-table script lets it run first while the Concat output stays
                // directly in front of the pattern text appended below.
                query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Assembly, false) + query;

                string patternQuery = QueriesFactory.GetPatternAssemblyQuery(null, false, false, true);
                string leftPart = string.Empty;
                // These fragments, followed by the three column lines below, form the pattern's
                // first argument. Each column line ends with a comma and a newline, so whatever
                // the pattern places after that argument has to continue the column list.
                leftPart += CveNumber.UseCveMess;
                leftPart += CveNumber.UseCveTmpNameColumnMess;
                leftPart += CveNumber.UseCveDNumeroOF;
                leftPart += CveNumber.UseCveCliApoOff;

                // Pour le moment on ne gère pas l'avancement pour le dévis (peut aussi être utilisé au niveau prod)
                leftPart += $" null as [{FieldView.SHS_AVANCEMENT.ToDescription()}],{Environment.NewLine}";
                // DEV_EMPLACEMENT and DEV_VAR_EMPLACEMENT feed the location columns here, whereas
                // GetAllAssembliesForComId reads ASS_EMPLACEMENT and ASS_VAR_EMPLACEMENT with
                // bracketed aliases.
                leftPart += $"DEV_EMPLACEMENT as {FieldView.SHS_EMPLACEMENT.ToDescription()},{Environment.NewLine}";
                leftPart += $"DEV_VAR_EMPLACEMENT as {FieldView.SHS_EMPLACEMENT_VAR.ToDescription()},{Environment.NewLine}";

                // leftPart fills placeholder {0}, and {1} gets an empty string, so no extra text
                // is inserted there.
                query += string.Format(patternQuery, leftPart, "");

                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                // The name is "@pArrow" plus arrow, e.g. "@pArrowCLI_ID" when called with
                // "CLI_ID". The weight type comes from the shared shpTypWgt.
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrow" + arrow, DbType.Int32, id);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@pWeightType", (int)shpTypWgt);
                SP_DataTable loTable = null;
                // GetSPTableEtDataAdapter fills loTable through the ref argument and returns the
                // adapter, which replaces the static field.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);

                // Unlocks the two columns so callers can write into them. If a column is missing,
                // the string indexer returns null, the assignment throws, and the catch below
                // turns that into a null result.
                loTable.Columns[FieldView.C_NUM_BAR_LIST.ToDescription()].ReadOnly = false;
                loTable.Columns[FieldView.C_NUM_ORDRE_DEBIT.ToDescription()].ReadOnly = false;

                return new ShipmentAssemblyView_Table(loTable);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Entry point using the default arrow COM_ID. GetAssembliesByArrow already returns null on
        /// its own exceptions, so callers see null rather than an exception on failure.
        /// </summary>
        public static ShipmentAssemblyView_Table GetAssembliesByComId(int comId, int? wsId)
        {
            try
            {
                return GetAssembliesByArrow(comId, wsId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static ShipmentAssemblyView_Table GetAssembliesByComAndShipId(int comId, int shipmentId, int? wsId)
        {
            try
            {
                string query = "";
                List<string> cteList = new List<string>();

                cteList.Add(Cte.GetCteAssPdsSur(true));
                cteList.Add(Cte.GetCtePkgAssQty(wsId, true));
                cteList.Add(Cte.GetCtePkgPceQtyByAss(wsId, true));
                cteList.Add(Cte.GetCteShpAssQty(wsId, true, null));
                cteList.Add(Cte.GetCteShpPceQtyByAss(wsId, true));
                cteList.Add(Cte.GetCteAssRoot("COM_ID"));

                query += Cte.Concat(cteList);
                query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Assembly, false) + query;
                string patternQuery = QueriesFactory.GetPatternAssemblyQuery(null, false, false, true);
                // CveNumber.CommonWhereClause sits directly before " COM_ID = @pArrowCOM_ID", so
                // it must end where a condition can follow.
                query += string.Format(patternQuery, "", Environment.NewLine + CveNumber.CommonWhereClause + " COM_ID = @pArrowCOM_ID" + Environment.NewLine);
                // The finished text goes through CteSetRightPartFieldToUse with shpTypWgt after
                // every fragment has been appended, so the rewrite sees the whole query.
                query = Cte.CteSetRightPartFieldToUse(query, shpTypWgt);
                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                // Two ids are bound: SHP_ID goes with the true form of the quantity builders, and
                // COM_ID goes with the filter added above.
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowSHP_ID", DbType.Int32, shipmentId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowCOM_ID", DbType.Int32, comId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@pWeightType", (int)shpTypWgt);
                SP_DataTable loTable = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);

                return new ShipmentAssemblyView_Table(loTable);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static ShipmentAssemblyView_Table GetAssembliesByCliId(int cliId, int? wsId)
        {
            try
            {
                return GetAssembliesByArrow(cliId, wsId, "CLI_ID");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Part counterpart of GetAssembliesByArrow. It has no try block, so exceptions reach the
        /// caller; both public wrappers catch them and return null. A null locations becomes
        /// ShipmentLocations.Default and is forwarded only to GetCteShpPceQty.
        /// </summary>
        private static ShipmentPartView_Table GetPartsByArrow(int id, int? wsId, ShipmentLocations locations = null,
            string arrow = "COM_ID")
        {
            if (locations == null) locations = ShipmentLocations.Default;
            string query = "";
            List<string> cteList = new List<string>();

            // The shipment-limited form of the assembly CTEs needs a shipment id, which is not
            // bound here, so every root gets false.
            cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
            cteList.Add(Cte.GetCtePkgPceQty(wsId, false));
            cteList.Add(Cte.GetCteShpAssQty(wsId, false, null));
            cteList.Add(Cte.GetCteShpPceQty(wsId, locations));
            cteList.Add(Cte.GetCtePceRoot(arrow));

            query += Cte.Concat(cteList);
            // The temp-table script gets true only for arrow COM_ID; the CLI_ID path passes false.
            query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Part, arrow == "COM_ID") + query;

            string patternQuery = QueriesFactory.GetPatternPartQuery(true, null, false, false);

            // partie gauche
            string leftPart = "";

            // Here {0} is empty and CveNumber.UseCveMess fills {1}. The assembly queries instead
            // put UseCveMess into the left part.
            query += string.Format(patternQuery, leftPart, CveNumber.UseCveMess);
            query = Cte.CteSetRightPartFieldToUse(query, shpTypWgt);
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pArrow" + arrow, DbType.Int32, id);
            SP_DataTable loTable = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);
            // Unlocked for caller edits. A missing column makes this line throw, and the public
            // wrappers turn that into null.
            loTable.Columns[FieldView.C_NUM_BAR_LIST.ToDescription()].ReadOnly = false;
            loTable.Columns[FieldView.C_NUM_ORDRE_DEBIT.ToDescription()].ReadOnly = false;

            return new ShipmentPartView_Table(loTable);
        }

        public static ShipmentPartView_Table GetAllPartsForComId(int comId, int? wsId, bool joinShp,
            ConnectionMsSql cnxObject = default, WeightType wgtTyp = default)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string query = "";
            List<string> cteList = new List<string>();

            cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
            cteList.Add(Cte.GetCtePkgPceQty(wsId, false));

            // With joinShp set, the two per-shipment builders are added before the general ones.
            // The same flag also goes to GetAllCtePceRoot and GetPatternPartQuery, so all three
            // steps follow one setting.
            if (joinShp)
            {
                cteList.Add(Cte.GetCteShpAssQtyByShpId(wsId));
                cteList.Add(Cte.GetCteShpPceQtyByShpId(wsId));
            }

            cteList.Add(Cte.GetCteShpAssQty(wsId, false, null));
            // Locations are passed as null here, whereas GetPartsByArrow forwards
            // ShipmentLocations.Default.
            cteList.Add(Cte.GetCteShpPceQty(wsId, null));

            cteList.Add(Cte.GetAllCtePceRoot("COM_ID", joinShp, false));

            query += Cte.Concat(cteList);
            // The temp-table script always gets true on this path, because the key is always
            // COM_ID.
            query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Part, true) + query;

            string patternQuery = QueriesFactory.GetPatternPartQuery(true, null, joinShp, false);

            // partie gauche
            string leftPart = "";

            query += string.Format(patternQuery, leftPart, CveNumber.UseCveMess);
            query = Cte.CteSetRightPartFieldToUse(query, wgtTyp);

            var cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@pArrowCOM_ID", DbType.Int32, comId);
            SP_DataTable loTable = null;
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref loTable);
            loTable.Columns[FieldView.C_NUM_BAR_LIST.ToDescription()].ReadOnly = false;
            loTable.Columns[FieldView.C_NUM_ORDRE_DEBIT.ToDescription()].ReadOnly = false;

            return new ShipmentPartView_Table(loTable);
        }

        public static ShipmentAssemblyView_Table GetAllAssembliesForComId(int id, int? wsId, bool joinShp,
            ConnectionMsSql cnxObject = default, WeightType wgtTyp = default)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string query = "";
            List<string> cteList = new List<string>();

            cteList.Add(Cte.GetCteAssPdsSur(false));
            cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
            cteList.Add(Cte.GetCtePkgPceQtyByAss(wsId, false));

            if (joinShp)
            {
                cteList.Add(Cte.GetCteShpAssQtyByShpId(wsId));
                cteList.Add(Cte.GetCteShpPceQtyByShpId(wsId));
            }

            cteList.Add(Cte.GetCteShpAssQty(wsId, false, null));
            cteList.Add(Cte.GetCteShpPceQty(wsId, null));
            cteList.Add(Cte.GetAllCteAssRoot(joinShp));

            query += Cte.Concat(cteList);
            query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Assembly, true) + query;

            string patternQuery = QueriesFactory.GetPatternAssemblyQuery(null, joinShp, false, true);
            string leftPart = string.Empty;
            leftPart += CveNumber.UseCveMess;
            // The same four fragments as GetAssembliesByArrow, in a different order; the output
            // text follows the order of these lines.
            leftPart += CveNumber.UseCveDNumeroOF;
            leftPart += CveNumber.UseCveTmpNameColumnMess;
            leftPart += CveNumber.UseCveCliApoOff;

            //Gestion de l'emplacement pour l'étude de prix en fonction de l'étape du devis :
            leftPart += $"ASS_EMPLACEMENT as [{FieldView.SHS_EMPLACEMENT.ToDescription()}],{Environment.NewLine}";
            leftPart += $"ASS_VAR_EMPLACEMENT as [{FieldView.SHS_EMPLACEMENT_VAR.ToDescription()}],{Environment.NewLine}";

            query += string.Format(patternQuery, leftPart, "");
            var cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@pArrowCOM_ID", DbType.Int32, id);
            cnxObject.AddIntParameter(cmd, "@pWeightType", (int)wgtTyp);
            SP_DataTable loTable = null;
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref loTable);

            loTable.Columns[FieldView.C_NUM_BAR_LIST.ToDescription()].ReadOnly = false;
            loTable.Columns[FieldView.C_NUM_ORDRE_DEBIT.ToDescription()].ReadOnly = false;

            return new ShipmentAssemblyView_Table(loTable);
        }

        /// <summary>
        /// ShipmentLocations.Default replaces null before GetPartsByArrow sees it, and any
        /// exception from the query becomes a null result.
        /// </summary>
        public static ShipmentPartView_Table GetPartsByComId(int comId, int? wsId,
            ShipmentLocations locations = null)
        {
            if (locations == null) locations = ShipmentLocations.Default;
            try
            {
                return GetPartsByArrow(comId, wsId, locations);
            }
            catch
            {
                return null;
            }
        }

        public static ShipmentPartView_Table GetPartsByComIdAndByShipId(int comId, int shipmentId, int? wsId)
        {
            try
            {
                string query = "";
                List<string> cteList = new List<string>();

                cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
                cteList.Add(Cte.GetCtePkgPceQty(wsId, false));
                cteList.Add(Cte.GetCteShpAssQty(wsId, false, null));
                cteList.Add(Cte.GetCteShpPceQty(wsId, null));
                cteList.Add(Cte.GetCtePceRoot("COM_ID"));

                query += Cte.Concat(cteList);

                string patternQuery = QueriesFactory.GetPatternPartQuery(false, null, false, false);

                // Matches the pattern's exact text. If the pattern's wording changes, this Replace
                // silently does nothing and BRADAVAN_QTY_MAT keeps its real value.
                patternQuery = patternQuery.Replace("QTE_REFR.PLD_PCE_QTE as BRADAVAN_QTY_MAT", "null as BRADAVAN_QTY_MAT");

                // partie gauche
                string leftPart = string.Empty;

                query += string.Format(patternQuery, leftPart, CveNumber.UseCveMess);
                query = Cte.CteSetRightPartFieldToUse(query, shpTypWgt);
                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowSHP_ID", DbType.Int32, shipmentId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowCOM_ID", DbType.Int32, comId);
                SP_DataTable loTable = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);

                return new ShipmentPartView_Table(loTable);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// As GetPartsByComId but keyed by CLI_ID, which also makes GetPartsByArrow pass false to
        /// the temp-table script.
        /// </summary>
        public static ShipmentPartView_Table GetPartsByCliId(int cliId, int? wsId,
            ShipmentLocations locations = null)
        {
            if (locations == null) locations = ShipmentLocations.Default;
            try
            {
                return GetPartsByArrow(cliId, wsId, locations, "CLI_ID");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds its own SELECT instead of a QueriesFactory pattern. It can throw: there is no try
        /// block, and it raises ArgumentNullException for a subcontractor location given without
        /// either id. Either mefId or comId is bound, and mefId takes priority when both are
        /// positive.
        /// </summary>
        public static ShipmentComponentView_Table GetPartsByMefId(int mefId, bool masterOrFinished, int? wsId,
            ShipmentLocations locations = null, int comId = -1, bool forBars = false, bool assemblyWeigth = false)
        {
            if (locations == null) locations = ShipmentLocations.Default;
            if (locations.IsFromSubContractor() || locations.IsToSubContractor())
            {
                // Rejected only when both ids are negative: (-1, -1) throws while (-1, 5) passes.
                // Zero values pass this check but are then bound by neither branch at the end.
                if (mefId < 0 && comId < 0) throw new ArgumentNullException("MEF_ID & COM_ID can't be at -1");
            }

            SP_DataTable loTable = null;
            string statPart = "";
            // statPart is built only when Param.DrawingStatus is false and the locations are not
            // to a customer. With two statuses whose values are 3 and 5, it becomes
            // "FAB_AVANCEMENT = 3 or FAB_AVANCEMENT = 5". It is used only when masterOrFinished is
            // false.
            if (Param.DrawingStatus == false)
            {
                if (locations.IsToCustomer() == false)
                {
                    statPart = string.Join(" or ",
                        ShipExtensions.DrawingStatus.Select(sta => $"FAB_AVANCEMENT = {(int)sta}"));
                }
            }

            string subcontractAnd = "";
            if (locations.IsFromSubContractor() || locations.IsToSubContractor())
            {
                // For a subcontractor location searched by order alone (negative mefId, positive
                // comId), rows whose order has any wsa_activity row are excluded. The clause is
                // appended after the filter of either branch below.
                if (mefId < 0 && comId > 0)
                {
                    subcontractAnd += "AND NOT EXISTS (SELECT 1 FROM wsa_activity wsa WHERE wsa.com_id = com.com_id)";
                }
            }

            List<string> cteList = new List<string>();
            // GetCteAssPdsSur is included only when masterOrFinished or assemblyWeigth is set.
            // Piece quantities use the true form here, while the other part queries pass false,
            // and locations reach both shipment builders.
            if (masterOrFinished || assemblyWeigth) cteList.Add(Cte.GetCteAssPdsSur(false));
            cteList.Add(Cte.GetCtePkgAssQty(wsId, false));
            cteList.Add(Cte.GetCtePkgPceQty(wsId, true));
            cteList.Add(Cte.GetCteShpAssQty(wsId, false, locations));
            cteList.Add(Cte.GetCteShpPceQty(wsId, locations));

            string query = "";
            query += Cte.Concat(cteList);
            query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Fabdet, false) + query;


            if (masterOrFinished == false)
            {
                query += " SELECT DISTINCT ";
                // PLANNED is 0 for an unarchived order of TYPE_COM 1 with OF_EN_COURS set;
                // otherwise it is the stored COM.PLANNED value. It is the first sort key.
                query +=
                    "  (CASE WHEN COM.TYPE_COM = 1 AND COM.COM_ARCHIVE = 0 and OF_EN_COURS then 0 else COM.PLANNED end )as PLANNED,";
                query += " C.COM_ID as C_COM_ID,";
                query += " COD_SALE_INDICE,";
                query += " RES_PDS_FINI,";

                query += " OF.OF_ID as OF_OF_ID,";
                // Unit weight is ASP1.DEV_UNIT_KG when that is not null, otherwise MEF_UNIT_KG_ST.
                query +=
                    $" (CASE WHEN ASP1.DEV_UNIT_KG is not null THEN ASP1.DEV_UNIT_KG ELSE MEF_UNIT_KG_ST END)as {FieldView.archive_foncmod.ToDescription()} ,";
                query += " ass.ASS_BARRE,";
                query += " ASS.ASS_REFERENCE,";
                query += " STA_ID,";
                // Total weight multiplies assembly quantity, part quantity, the unit weight above
                // and both regulation factors, then divides by 1000. For example, 2 × 3 × 12.5 × 1
                // × 1 / 1000 gives 0.075.
                query +=
                    $"(QTE_ASS.PLS_ASS_QTE * pce_qte *  (CASE WHEN ASP1.DEV_UNIT_KG is not null THEN ASP1.DEV_UNIT_KG ELSE MEF_UNIT_KG_ST END) * PCE_MULTI_REGUL * PPC_COEFF_MULTI_REGUL / 1000) as {FieldView.C_PDS_TOTAL.ToDescription()},";
                query += " PCE_CODE_CLIENT,";
                query += " QTE_PCE.PLS_PCE_QTE,";
                query += " QTE_ASS.PLS_ASS_QTE,";

                query += " PCE_QTE as QTE_P,";

                query += " QTE_REFR.PLD_PCE_QTE as BRADAVAN_QTY_MAT,";

                // Pour le moment on ne gère pas l'avancement pour le dévis (peut aussi être utilisé au niveau prod)
                query += $" null AS {FieldView.SHS_AVANCEMENT.ToDescription()},";
                query += " MEF_EMPLACEMENT as SHS_EMPLACEMENT,";
                query += " averhp as SHS_EMPLACEMENT_VAR,";

                // C_TYPE_LIGNE is 0 when ass_cde_m1 equals the order reference, otherwise the
                // integer value of LineType.LotAssembly. With no asr row the comparison is not
                // true, so the second value is used.
                query += " case when asr.ass_cde_m1 = COM.COM_REFERENCE then 0 else " +
                         (int)LineType.LotAssembly + " end as C_TYPE_LIGNE,";
                query += " ass.parent_ASS_ID as C_PAR_ASS_ID,";
                query += " MEF.*,";
                query += " ASP1.* " + Environment.NewLine;
                query += " FROM mef_main_engin MEF ";
                query += " inner join ass_assemblage ASS on MEF.ASS_ID = ASS.ASS_ID ";
                query += " inner join PLD_PIECE_DET PCE on MEF.MEF_ID = PCE.MEF_ID ";
                query += " inner join PAL_PARCELLE_ART PAR_PART on PAR_PART.PAR_ID = MEF.PAR_ID ";
                query += " inner join PAL_PARCELLE_ART PAR_ASS on PAR_ASS.PAR_ID = ASS.PAR_ID ";
                query += " inner join COM_COMMANDE COM on COM.COM_ID = MEF.COM_ID ";
                query += " INNER JOIN prq_parcours_qte QTE ON mef.mef_id=QTE.mef_id ";
                query += " inner join flo_feuille8 flo f8 on f8.mef_id = mef.mef_id and NUM_SEQ = QTE.num_Seq ";

                query += " inner join plc_phase_commune as plc on plc.plc_code_phase = qte.plc_code_phase ";
                query += " inner join cod_code_de_cde as cod on cod.cod_sale_indice = com.cod_sale_indice ";
                query += " inner join cli_client as cli on cli.cli_id = com.cli_id ";
                query += " inner join PLD_PIECE_DET as pce on pce.mef_id = mef.mef_id ";
                query += " left join OF_ORDRE_FAB OF on OF.COM_ID = COM.COM_ID ";

                query += " left join asr_assembly_results as asr on asr.ass_id = ass.ass_id  ";
                query += " left join asr_assembly_results as asr1 on asr1.ass_id = ass.parent_ass_id ";

                query += " LEFT JOIN quantiteref QTE_REFR ON qte_refr.ass_id = ass.ass_id ";
                query += " left join ZUSPCU ON MEF.MEF_ID = ZUSPCU.MEF_ID ";

                // The ASP1 subquery after this join computes ASS_UNIT_KG_HP as mef_mult_Hp ×
                // coHp1_mult1. It multiplies further by pce_ppr when @pWeightType is 2, or by
                // PLD_RADIO/(180/PI()) when it is 3; a PLD_RADIO of 90 gives about 1.5708. Any
                // other weight type multiplies by 1 twice.
                query += " left join temppceactual on ass.ass_id = temppceactual.ass_id ";

                // Prend les différents poids en considération
                query +=
                    " left join (select ass1.ass_id,ass1.MEF_MULTI as ASS_MULTI,ass1.MEF_REGUL as ASS_REGUL,ass1.PCE_COEFF_MULTI_REGUL as ASS_COEFF_MULTI_REGUL,ass1.ASS_UNIT_KG,(ass1.mef_mult_Hp * pce.coHp1_mult1*(case when @pWeightType = 2 then pce.pce_ppr else 1 end)*(case when @pWeightType = 3 then(ppcpl.PLD_RADIO/(180/PI())) else 1 end)) as ASS_UNIT_KG_HP from temppceactual ass1 inner join VUE_PLP_PLIEUR_PIECE PPC on PPC.MEF_ID = ass1.MEF_ID inner join PLD_PIECE_DET PCE on pce.pce_id = ppc.pce_id left join pld_pliage ppcpl on ppcpl.pld_id = pce.pce_id and pce.PCE_CYL_PA = 1 and ppcpl.PLD_NOPASSE = 1) as ASP1 on asp1.ass_id=ass.ass_id ";
                // ASP2 takes the minimum of each value per ass_id from temppceactual, so it yields
                // one row per assembly and the join cannot multiply result rows.
                query +=
                    " left join (select asm4.ass_id,min(asm4.MEF_MULTI) as ASS_MULTI,min(asm4.MEF_REGUL) as ASS_REGUL,min(asm4.PCE_COEFF_MULTI_REGUL) as ASS_COEFF_MULTI_REGUL,min(asm4.ASS_UNIT_KG) as ASS_UNIT_KG_ALL,min(asm4.ASS_UNIT_KG_HP) as ASS_UNIT_KG_ALL_HP from temppceactual asm4 group by ass_id) as ASP2 on asp2.ass_id=ass.ass_id ";

                query += $" WHERE STA_ID = {(int)Status.EncoursProd}";
                // A row is kept only when no row pairs @pArrowMEF_ID with a client whose code
                // contains GALV.
                query +=
                    $"  AND (select count(mef_id) from cli_client cli LEFT OUTER JOIN mef_main_engin MEF ON cli.cli_id = MEF.cli_id WHERE cli.cli_code_client LIKE '%GALV%' AND mef.mef_id = @pArrowMEF_ID ) = 0";

                // The asp1.ASS_UNIT_KG > 0 test also drops rows where the ASP1 left join found
                // nothing, since a comparison with null is not true.
                query +=
                    $" and COM.COD_SALE_INDICE ={(int)clsCOME.Cod_Sale_Indice.C_Devis_Reference} and asp1.ASS_UNIT_KG > 0 and PCE.PCE_CODE_CLIENT not like '%stock%' ";
                // A part passes when it has a non-empty MEF_BARRE or its
                // MEF_IS_IN_CUTTING_DIRECTORY is 0.
                query += " and (MEF.MEF_BARRE <> '' or MEF.MEF_IS_IN_CUTTING_DIRECTORY = 0)";
                query += $" and not (qte.plc_code_phase={(int)clsPLC.Codes.UsineInterne})";

                query +=
                    $" and REL_LIGNE < 900 and MEF.FIFI_ID_DESS IS NOT NULL AND MEF.FIFI_ID_DESS <> 0 ";


                // statPart is wrapped in parentheses so its OR terms stay grouped under the
                // preceding AND conditions.
                if (!string.IsNullOrEmpty(statPart)) query += " and (" + statPart + ")";
            }
            else
            {
                // The master/finished filter requires @pArrowMEF_ID, production status, one of the
                // three listed MEF_FICHIER values, and no matching uti_accueil_txt row.
                query +=
                    $" WHERE STA_ID = {(int)Status.EncoursProd} AND MEF_ID=@pArrowMEF_ID and MEF_FICHIER in ('{CveNumber.FichierTypeMef}','{CveNumber.FichierTypePlat}','{CveNumber.FichierTypeProf}') AND NOT EXISTS (SELECT 1 FROM uti_accueil_txt uti WHERE uti.mef_id = mef.mef_id)";
            }

            // Appended on both branches. It is empty unless the subcontractor-by-order case above
            // set it.
            query += " " + subcontractAnd;
            query += Environment.NewLine;
            // FieldView.C_LEVEL is concatenated without ToDescription(), so its plain string form
            // is what appears in the sort list.
            query += " order by PLANNED,COM_REFERENCE," + FieldView.C_LEVEL + ",MEF_ORDER_LOT,pce_ordre" +
                     Environment.NewLine;
            
            query = Cte.CteSetRightPartFieldToUse(query, shpTypWgt);

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            // mefId wins when it is positive; comId is bound only when mefId is not. With both at
            // 0 or below, neither parameter is bound.
            if (mefId > 0) ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowMEF_ID", DbType.Int32, mefId);
            else if (comId > 0) ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowCOM_ID", DbType.Int32, comId);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@pWeightType", (int)shpTypWgt);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);
            // This method unlocks BRADAVAN_QTY_MAT and HP_MACP_PCE_CALC for editing, instead of
            // the two list columns unlocked by the view queries.
            loTable.Columns[FieldView.BRADAVAN_QTY_MAT.ToDescription()].ReadOnly = false;
            loTable.Columns[FieldView.HP_MACP_PCE_CALC.ToDescription()].ReadOnly = false;
            return new ShipmentComponentView_Table(loTable);
        }

        /// <summary>
        /// Part view for one MEF_ID including site quantities, built from four builders that take
        /// no workstation id. Any exception, including a missing column when unlocking, returns
        /// null.
        /// </summary>
        public static ShipmentComponentView_Table GetPartsByMefIdWithSite(int mefId)
        {
            try
            {
                SP_DataTable loTable = null;
                string statPart = "";

                // The drawing-status filter here depends only on Param.DrawingStatus, since no
                // locations are passed.
                if (Param.DrawingStatus == false)
                {
                    statPart = string.Join(" or ",
                        ShipExtensions.DrawingStatus.Select(sta => $"FAB_AVANCEMENT = {(int)sta}"));
                }

                string query = "";
                List<string> cteList = new List<string>();

                cteList.Add(Cte.GetCtePkgMefPceQty());
                cteList.Add(Cte.GetCteShpMefPceQty());
                cteList.Add(Cte.GetCtePcsLevel());
                cteList.Add(Cte.GetCteMefSitePce());

                query += Cte.Concat(cteList);
                query = Cte.GetTempTablePceLastMachine(Cte.LastMachineMode.Fabdet, false) + query;
                query += " SELECT distinct ZID_LEVEL as C_LEVEL,";
                query += " ZEPID as C_ID_PIECE_PERE,";
                query += " ZEPID2 as C_ID_PIECE,";
                query += " ZEPARTICLEMASTERPIECE as C_PIECE,";
                query += " PCE.PCE_REPERE as C_REPERE,";
                query += " pce.PCE_REPERE as C_REPERE_PLAN1,";
                query += " PCE_VISSO_SUR,";
                query += " PCE_VISSO_SOUS,";
                query += " PCE_OFFSET_SUR,";
                query += " COD.COD_SALE_INDICE,";
                query += " PCE_PANDRILL,";
                query += " PPR.PCE_PPR,";
                query += " ASS_BARRE,";
                query += " EXT_CODE_CLIENT,";

                query += " PCE.MEF_ID AS PCE_MEF_ID, ";
                query += " MEF.MEF_ID AS MEF_MEF_ID, ";
                query += " MEF_BARRE,";
                query += " MEF_ORDER_LOT,";
                query += " MEF_FICHIER,";
                query += " MEF.TYPE_DESS,";
                query += " PCE.PLU_ID,";
                query += " PRQ_CB as DUR1,";
                query += " PRQ_CA as DUR2,";
                query += " MEF_PRIX,";
                query += " FAB_USINAGES,";
                query += " FAB_PERCAGES,";
                query += " FAB_COMPOSANT,";
                query += " FAB_MARQUAGE,";
                query += " CEN_QTE_HEURE_PROD,";
                query += " CEN_NB_HEURE_NETTOYAGE_PALPLAGE AS CEN_NB_HEURE_NETTOYAGE,";
                query += " FAB_CT,";
                query += " FAB_RIVETAGE,";
                query += " FAB_REMPLISSAGE,";
                query += " FAB_NB_COUPE_FLC,";
                query += " FAB_MIN_TOTAL,";
                query += " MEF_PDS_FABRI,";
                query += " MEF_PDS_FINI,";
                query += " SOUS_ST,";
                query += " COU_SC,";
                query += " MEF_UNIT_KG_ST,";
                query += " ASS_UNIT_KG_ALL,";
                query += " FAB_MIN_TOTAL_PRED,";
                query += " QTE_PCE.PCE_QTE,";
                query += " BRADAVAN_QTY_MAT,";
                query += " QTE_ASS.PLS_ASS_QTE," + Environment.NewLine;
                // QTE_SITE is the per-parent assembly quantity times ZQMUL (or 1 at PLS_NIVEAU 0)
                // times the part quantity. With 4 per parent, ZQMUL 3 and 2 parts, it gives 24 at
                // a deeper level and 8 at level 0.
                query +=
                    " (QTE_ASS.PLS_ASS_QTE_POUR_PERE * CASE WHEN QTE_ASS.PLS_NIVEAU = 0  THEN 1 ELSE ZQMUL END) * QTE_PCE.PCE_QTE AS QTE_SITE," +
                    Environment.NewLine;
                // C_PDS_TOTAL here is the reference part quantity times qty_ass, not the weight
                // product built in GetPartsByMefId.
                query += $" QTE_REFR.PLD_PCE_QTE*[qty_ass] AS {FieldView.C_PDS_TOTAL.ToDescription()}," +
                         Environment.NewLine;
                query += " cli.CLI_CODE_CLIENT,";
                query += " PRQ_PRQ_ID,";
                query += " PRQ_NUMERO as NUM_PARCOURS,";
                query += " QTE_REFR.PLD_CAL_RATIO_PCE AS CYL_RATIO,";
                query += " FAB_REMPLISSAGE_POURCENT,";
                query += " PRQ_PRQ_ID AS FE_PRQ_PRQ_ID,";
                query += " mef.ARTGRP_ID,";
                // Empty-string columns keep the expected column names present in the result for
                // callers to fill.
                query += $" '' AS {FieldView.C_NUM_BAR_LIST.ToDescription()},";
                query += $" '' AS {FieldView.C_NUM_ORDRE_DEBIT.ToDescription()},";
                // Path columns come from PAL_ARTICLE only for a positive mefId; otherwise they are
                // empty strings.
                if (mefId > 0)
                {
                    query += $" PAR_PART.PAL_ARTICLE as {FieldView.C_CHEMIN_PAL.ToDescription()},";
                    query += $" PAR_ASS.PAL_ARTICLE as {FieldView.C_CHEMIN_ASS.ToDescription()},";
                }
                else
                {
                    query += $" '' as {FieldView.C_CHEMIN_PAL.ToDescription()},";
                    query += $" '' as {FieldView.C_CHEMIN_ASS.ToDescription()},";
                }

                query += $" '' as {FieldView.SHS_ETIQUETTE.ToDescription()},";

                // Sums rounded-up counts per activity. Each FAB value is divided by 1000 when it
                // is at most 1000, otherwise by 3000 or 2000 depending on the column, so FAB_CT
                // 1000 gives 1 and 6000 gives 2. One production hour adds 60×1000/2000 = 30, and
                // one cleaning hour adds 60×1000/6000 = 10.
                query +=
                    " cast(ceiling(FAB_CT/(iif(FAB_CT <= 1000,1000,3000))) +ceiling(FAB_COMPOSANT/(iif(FAB_COMPOSANT <= 1000,1000,2000)))+ceiling(FAB_USINAGES/(iif(FAB_USINAGES <= 1000,1000,3000))) +ceiling(FAB_PERCAGES/(iif(FAB_PERCAGES <= 1000,1000,2000)))+ceiling(FAB_MARQUAGE/(iif(FAB_MARQUAGE <= 1000,1000,3000))) +ceiling(FAB_RIVETAGE/(iif(FAB_RIVETAGE <= 1000,1000,3000)))+ceiling(CEN_QTE_HEURE_PROD *60*1000/2000)+ceiling(CEN_NB_HEURE_NETTOYAGE_PALPLAGE*60*1000/6000) as FAB_NB_HOMME_POUR_TOUS_LES_TEMPS," +
                    Environment.NewLine;
                // HP_USPPLI_MOULE is 1 when a ZUSPCU row exists for the MEF, otherwise 0.
                query +=
                    $" MEF.MEF_ID AS HP_MEF_ID, CASE WHEN ZUSPCU.MEF_ID IS NOT NULL THEN 1 ELSE 0 END AS {FieldView.HP_USPPLI_MOULE.ToDescription()}" +
                    Environment.NewLine;
                query += " FROM mef_main_engin MEF " + Environment.NewLine;
                query += " INNER JOIN ass_assemblage ASS on MEF.ASS_ID = ASS.ASS_ID " + Environment.NewLine;
                query += " INNER JOIN PLD_PIECE_DET PCE on MEF.MEF_ID = PCE.MEF_ID " + Environment.NewLine;
                query += " LEFT JOIN PLD_PLIAGE PPR on PCE.PCE_ID = PPR.PLD_ID " + Environment.NewLine;
                query +=
                    " INNER JOIN PAL_PARCELLE_ART PAR_PART on PAR_PART.PAR_ID = MEF.PAR_ID " + Environment.NewLine;
                query +=
                    " INNER JOIN PAL_PARCELLE_ART PAR_ASS on PAR_ASS.PAR_ID = ASS.PAR_ID " + Environment.NewLine;
                query += " INNER JOIN COM_COMMANDE COM on COM.COM_ID = MEF.COM_ID " + Environment.NewLine;
                query += " INNER JOIN prq_parcours_qte QTE ON mef.mef_id=qte.mef_id " + Environment.NewLine;
                query += " INNER JOIN flo_feuille8 flo f8 on f8.mef_id = mef.mef_id and qte.num_Seq = NUM_SEQ " +
                         Environment.NewLine;

                query += " INNER JOIN plc_phase_commune as plc on plc.plc_code_phase = qte.plc_code_phase " +
                         Environment.NewLine;
                query += " inner join cod_code_de_cde as cod on cod.cod_sale_indice = com.cod_sale_indice " +
                         Environment.NewLine;
                query += " inner join cli_client as cli on cli.cli_id = com.cli_id " + Environment.NewLine;

                query += " left join OF_ORDRE_FAB OF on OF.COM_ID = COM.COM_ID  " + Environment.NewLine;
                query += " LEFT JOIN asr_assembly_results AS asr ON asr.ass_id = ass.ass_id " + Environment.NewLine;
                query += " LEFT JOIN quantiteref QTE_REFR ON qte_refr.ass_id = ass.ass_id " + Environment.NewLine;

                // This is an inner join, so assemblies absent from temppceactual produce no rows.
                query += " INNER JOIN temppceactual temp ON temp.ass_id = ass.ass_id " + Environment.NewLine;

                query += " LEFT JOIN ZUSPCU ON MEF.MEF_ID = ZUSPCU.MEF_ID " + Environment.NewLine;

                // ASP1 is restricted to the assembly of the MEF bound as @pArrowMEF_ID, so only
                // that assembly gets joined values.
                query += $@" left join (select ass1.ass_id,ass1.MEF_MULTI as ASS_MULTI,ass1.MEF_REGUL as ASS_REGUL,ass1.PCE_COEFF_MULTI_REGUL as ASS_COEFF_MULTI_REGUL,ass1.ASS_UNIT_KG 
from temppceactual ass1 
LEFT join VUE_PLP_PLIEUR_PIECE PPC on PPC.MEF_ID = ass1.MEF_ID 
LEFT join PLD_PIECE_DET PCE on pce.pce_id = ppc.pce_id 
left join pld_pliage ppcpl on ppcpl.pld_id = pce.pce_id and pce.PCE_CYL_PA = 1 and ppcpl.PLD_NOPASSE = 1
WHERE ass_id = (SELECT ASS_ID FROM mef_main_engin WHERE MEF_ID = @pArrowMEF_ID)) as ASP1 on asp1.ass_id=ass.ass_id " +
                         Environment.NewLine;

                // Base filters: production status, PLC_return no higher than EncoursCommercial, no
                // Secondaries article group, and only pieces of the requested MEF.
                query += " WHERE qte.STA_ID = " + (int)Status.EncoursProd;
                query += $" AND qte.PLC_return <= {(int)Status.EncoursCommercial}";
                query += $" AND pce.ARTGRP_ID <> {(int)ArticleGroup.Secondaries}";
                query += " AND pce.MEF_ID = @pArrowMEF_ID" + Environment.NewLine;

                // These Param fragments are appended unchanged after the MEF_ID condition, so each
                // must be empty or start with its own connector such as AND.
                query += Param.CveSiteNegYL;
                query += Param.CveSiteNegHA;
                query += Param.CveSiteNegCTF;

                query += Param.CveSiteExclu;
                query += Param.CveSiteExcluMEF;

                if (!string.IsNullOrEmpty(statPart)) query += " and (" + statPart + ")";
                // ORDER BY follows the optional status group, and then the whole text goes through
                // CteSetRightPartFieldToUse with shpTypWgt.
                query += " ORDER BY CEN_HOMME,[RES_PRQ_POS] ASC";

                query = Cte.CteSetRightPartFieldToUse(query, shpTypWgt);

                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowMEF_ID", DbType.Int32, mefId);
                // @pArrowResultBase is bound as an Int32 from WorkstationType.WsType.Result.
                ConnexionManager.PlmMain.AddParameter(cmd, "@pArrowResultBase", DbType.Int32, ValvoNia.Base.WorkstationType.WsType.Result);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref loTable);
                // C_PDS_TOTAL and C_NUM_BAR_LIST are unlocked so callers can overwrite the
                // computed total and the empty list number.
                loTable.Columns[FieldView.C_PDS_TOTAL.ToDescription()].ReadOnly = false;
                loTable.Columns[FieldView.C_NUM_BAR_LIST.ToDescription()].ReadOnly = false;

                return new ShipmentComponentView_Table(loTable);
            }
            catch
            {
                // Any failure while building, running or unlocking yields null.
                return null;
            }
        }
    }
}

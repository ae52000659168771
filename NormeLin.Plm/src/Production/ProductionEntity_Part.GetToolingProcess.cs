/*
 * Works out which tools a part's production entity needs and on which workstation they are
 * planned. GetToolingProcess and GetProcessingTooling start from the entity's last processing ids
 * and pass each one to a helper that fills one shared result. CanAddToolingForProductionEntityOnWs
 * and StopProcess both read the caller's bradavanToolingAlreadyDo list, and the first also writes
 * to it, so a tool recorded there by one check is visible to later ones. ToolingNotNecessary flags
 * subcontracted tools, and ProcessSubContractTooling removes such tools from a list and plans the
 * rest on one workstation of the part's group. Most methods read and change the tables held in
 * processProductionData.
 */
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using System.Windows.Forms;
using ValvoNia.Cn;
using NormeLin.Base;
using ValvoNia.Base.Enums;
using ZalneBex;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        /// <summary>
        /// Builds one dictionary for every last processing of this entity, and each
        /// RecursiveGetToolIdSrc call adds to it. A Tooling-type processing can also pull in the
        /// last processings of the entity that owns it.
        /// </summary>
        public Dictionary<int, int> GetToolingProcess()
        {
            List<int> bradavanProcessingId = GetLastProcessingId();
            Dictionary<int, int> processTooling = new Dictionary<int, int>();
            for (int i = 0; i < bradavanProcessingId.Count; i++)
            {
                // This is the link row between the processing and this production entity. When it
                // exists, its USI_QTY replaces the default quantity.
                DataRow row = processProductionData.ProcessingProdEntityTable.FindDataRow(bradavanProcessingId[i].ToInt32(), PDE_ID.ToInt32());
                Processing_Row processRow = processProductionData.ProcessingTable.FindPrimaryKey
                    (new object[] { bradavanProcessingId[i] });
                //PCS_QTY*USI_QTY-->Qty in assembly*total of qty to produce 
                int qty = processRow.PCS_QTY.ToInt32();
                if (row != null)
                    qty = row["USI_QTY"].ToInt32();
                // The quantity passed on is PCS_QTY times qty. For example, PCS_QTY 2 with a link
                // row holding USI_QTY 5 gives 10.
                RecursiveGetToolIdSrc(bradavanProcessingId[i], processTooling, processRow.PCS_QTY.ToInt32() * qty);
                if (processRow.PCS_TYP.ToEnumType<ProcessingTyp>() == ProcessingTyp.Tooling)
                {
                    // The extra walk happens only for Tooling processings whose workstation lacks
                    // the ToolForPrototype tooling. It uses the processing's own PDE_ID, which can
                    // differ from this entity's.
                    if (!WsHaveTooling(processRow.WS_ID.ToInt32(), Usinage.ToolForPrototype))
                    {
                        Production_Entity_Row pdeRow = processProductionData.ProductionEntityTable.FindPrimaryKey(new object[] { processRow.PDE_ID.ToInt32() });
                        // The static overload is called with true. The same link-row quantity rule
                        // as above is then applied to each of the owner's last processings, and
                        // their results are merged into the same processTooling dictionary.
                        foreach (int lastPcsId in ProductionEntity.GetLastProcessingId(processProductionData,
                            pdeRow, pdeRow.PDE_ID.ToInt32(), true))
                        {
                            Processing_Row processRowLast = processProductionData.ProcessingTable
                                .FindPrimaryKey(new object[] { lastPcsId });
                            row = processProductionData.ProcessingProdEntityTable.FindDataRow(lastPcsId.ToInt32(),
                                pdeRow.PDE_ID.ToInt32());
                            qty = processRowLast.PCS_QTY.ToInt32();
                            if (row != null)
                                qty = row["USI_QTY"].ToInt32();
                            RecursiveGetToolIdSrc(lastPcsId.ToInt32(), processTooling, processRowLast.PCS_QTY.ToInt32() * qty);
                        }
                    }
                }
            }
            return processTooling;
        }

        /// <summary>
        /// Collects into one list every row that RecursiveAddTolingProcessTolingRow adds for tolId,
        /// starting once from each last processing id. The list is empty when there are no last
        /// processings.
        /// </summary>
        public List<Processing_Tooling_Row> GetProcessingTooling(int tolId)
        {
            List<int> bradavanProcessingId = GetLastProcessingId();
            List<Processing_Tooling_Row> bradavanProcessToolingRow = new List<Processing_Tooling_Row>();
            for (int i = 0; i < bradavanProcessingId.Count; i++)
            {
                RecursiveAddTolingProcessTolingRow(bradavanProcessingId[i], tolId, bradavanProcessToolingRow);
            }
            return bradavanProcessToolingRow;
        }

        /// <summary>
        /// Decides whether the tool is planned on this workstation for this part. Several rules can
        /// turn addTooling off, and they are checked in order. Tools that are handled elsewhere get
        /// recorded in bradavanToolingAlreadyDo.
        /// </summary>
        public override bool CanAddToolingForProductionEntityOnWs(int tolId, int wsId, List<int> bradavanToolingBefore,
            List<int> bradavanToolingAlreadyDo, bool addProcess, int way, Processing_Row processingSrc = null)
        {

            bool addTooling = true;
            // The cast assumes the attached row is a Nestdet_Row. Every rule below reads it.
            Nestdet_Row rowAttachedNestdet = (Nestdet_Row)GetRowAttached();
            // Rule one covers a cutting tool on a part whose PCE_DORREVIK is 1 while
            // NED_CTL_DISABLE is 0. The tool is recorded once in bradavanToolingAlreadyDo and
            // refused.
            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0 &&
                rowAttachedNestdet.PCE_DORREVIK.ToInt32() == 1
                && rowAttachedNestdet.NED_CTL_DISABLE.ToInt32() == 0)
            {
                if (bradavanToolingAlreadyDo.IndexOf(tolId) < 0)
                    bradavanToolingAlreadyDo.Add(tolId);
                addTooling = false;
            }
            // This rule never changes addTooling. When exactly one sub-assembly tool exists and it
            // is tolId, it only sets NED_USI_SUPP on the attached row, and the next rule reads
            // that flag.
            if (addTooling && Param.bPreAssemblage && processProductionData.BradavanSubAssemblyTooling.Count == 1
                && processProductionData.BradavanSubAssemblyTooling.IndexOf(tolId) >= 0
                && rowAttachedNestdet["NED_QTY_PRO"].ToInt32() > 0
                && rowAttachedNestdet.GetRatInfo() != null)
            {
                Nestdet_Row topNedRow;
                topNedRow = (Nestdet_Row)processProductionData.NestdetTable.FindPrimaryKey(new object[] { rowAttachedNestdet.GetRatInfo().TopNedId });
                // The flag is set only when a SubAssembly row has SUB_PDE_ID equal to the top
                // Nestdet row's PCE_ID.
                if (processProductionData.SubAssemblyTable.SelectDataRows("SUB_PDE_ID" + " = " + topNedRow.PCE_ID).Length != 0)
                {
                    rowAttachedNestdet["NED_USI_SUPP"] = 1;
                }
            }
            if (addTooling)
            {
                // The sub-assembly tool is refused only when wsId is listed in WsTableSubAssembly
                // and NED_USI_SUPP is above zero. Before that, the other tools are flagged and the
                // processing sources are linked.
                if (Param.bPreAssemblage && processProductionData.BradavanSubAssemblyTooling.IndexOf(tolId) >= 0)
                {
                    DataRow row = processProductionData.WsTableSubAssembly.SelectFirst("WS_ID" + " = " + wsId)?.DataRow;
                    if (row != null
                        && rowAttachedNestdet["NED_USI_SUPP"].ToInt32() > 0)
                    {
                        // Every other tool of the part is flagged stocked (PT_DORREVIK = 1). Each tool
                        // id is handled once through bradavanToolingAlreadyDo. The requested tool is
                        // registered there but is not flagged.
                        DataRow[] ptlRows = processProductionData.PartToolTable.SelectDataRows(nameof(PDE_ID) + " = " + PDE_KEY_2);
                        for (int i = 0; i < ptlRows.Length; i++)
                        {
                            row = ptlRows[i];
                            if (bradavanToolingAlreadyDo.IndexOf(row["PT_TOL_ID"].ToInt32()) >= 0)
                                continue;
                            bradavanToolingAlreadyDo.Add(row["PT_TOL_ID"].ToInt32());
                            if (row["PT_TOL_ID"].ToInt32() == tolId)
                                continue;
                            row["PT_DORREVIK"] = 1;
                        }
                        // When a source processing is given, each sub-assembly of this part that
                        // has a processing on the same workstation gets that processing linked to
                        // processingSrc with the sub-assembly's PSS_QTY.
                        if (processingSrc != null)
                        {
                            DataRow[] subAssRows = processProductionData.SubAssemblyTable.SelectDataRows("SUB_PDE_ID" + " = " + PDE_KEY_2);
                            if (subAssRows.Length > 0)
                            {
                                ptlRows = subAssRows;
                                for (int i = 0; i < ptlRows.Length; i++)
                                {
                                    row = ptlRows[i];
                                    // MAIN_NED_ID leads to the Nestdet row, and its PCE_ID
                                    // identifies the sub-assembly production entity. Only the
                                    // first matching row is used at each step.
                                    DataRow[] nedRows = processProductionData.NestdetTable.SelectDataRows("NED_ID" + " = " + row["MAIN_NED_ID"].ToInt32());
                                    if (nedRows.Length > 0)
                                    {
                                        ProductionEntity subProdEntity = processProductionData.ProductionEntityTable
                                            .GetProductionEntityRow(ProductionEntityType.SubAssembly, nedRows[0]["PCE_ID"].ToInt32()).ProductionEntity;
                                        if (subProdEntity != null)
                                        {
                                            DataRow[] subAssProcess = processProductionData.ProcessingTable
                                                .SelectDataRows(nameof(PDE_ID) + " = " + subProdEntity.PDE_ID + " And " + "WS_ID" + " = " + wsId);
                                            if (subAssProcess.Length > 0)
                                            {
                                                DataRow[] srcRows = processProductionData.ProcessingSrcTable.SelectDataRows("PCS_ID" + " = " + subAssProcess[0]["PCS_ID"] + " And " + "PCS_ID_SRC" + " = " + processingSrc.PCS_ID);
                                                // The link is added only when it is missing.
                                                // Otherwise the existing row's quantity column is
                                                // overwritten, so calling this again does not
                                                // duplicate the link.
                                                if (srcRows.Length == 0)
                                                {
                                                    Processing_Src_Row pcsSrcRow = new Processing_Src_Row((DataTable)processProductionData.ProcessingSrcTable.GetTable())
                                                    {
                                                        PCS_ID = subAssProcess[0]["PCS_ID"],
                                                        PCS_ID_SRC = processingSrc.PCS_ID.ToInt32(),
                                                        PSS_QTY = row["PSS_QTY"]
                                                    };
                                                    processProductionData.ProcessingSrcTable.NewRow(pcsSrcRow);
                                                }
                                                else
                                                {
                                                    srcRows[0]["PCSSRC_Pss_Qty"] = row["PSS_QTY"];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        addTooling = false;
                    }
                }
            }
            // Rule four covers an ordinary tool on a part with NED_QTY_PRO above zero while
            // pre-assembly is on. It is allowed only once some sub-assembly tool is already in
            // bradavanToolingAlreadyDo. With an empty sub-assembly tool list, the tool is always
            // refused.
            if (addTooling && Param.bPreAssemblage && processProductionData.BradavanSubAssemblyTooling.IndexOf(tolId) < 0
                && rowAttachedNestdet["NED_QTY_PRO"].ToInt32() > 0)
            {
                addTooling = false;
                foreach (int wstol in processProductionData.BradavanSubAssemblyTooling)
                {
                    if (bradavanToolingAlreadyDo.IndexOf(wstol) >= 0)
                    {
                        addTooling = true;
                        break;
                    }
                }
            }
            return addTooling;
        }

        /// <summary>
        /// Returns 3 when subcontracting is on, tolId is in either subcontract list and the
        /// workstation's WS_CON is 0. In every other case it returns 0.
        /// </summary>
        public override int ToolingNotNecessary(int wsId, int tolId)
        {
            int return_ntl = 0;
            if (Param.SubContracting)
            {
                if ((BradavanToolSubContract.Contains(tolId) ||
                    bradavanSubContractTool.Contains(tolId))
                    && processProductionData.WsTable.FindPrimaryKey(wsId).WS_CON.ToInt32() == 0)
                    return_ntl = 3;
            }
            return return_ntl;

        }

        /// <summary>
        /// Returns true only when pre-assembly is on, the attached row's NED_NEW is above zero and
        /// at least one sub-assembly tool is already in bradavanToolingAlreadyDo.
        /// </summary>
        public override bool StopProcess(List<int> bradavanToolingAlreadyDo)
        {
            bool stopProcess = false;
            if (Param.bPreAssemblage
                && GetRowAttached()["NED_NEW"].ToInt32() > 0)
            {
                foreach (int wsTol in processProductionData.BradavanSubAssemblyTooling)
                {
                    if (bradavanToolingAlreadyDo.IndexOf(wsTol) >= 0)
                    {
                        stopProcess = true;
                        break;
                    }
                }
            }
            return stopProcess;
        }

        /// <summary>
        /// Returns the WayValidTable rows for one way, ordered by sort. When none exist and
        /// NewProdMod is on, the way is created first and then queried again.
        /// </summary>
        public DataRow[] SelectValidRowsForWay(int way, string sort)
        {
            DataRow[] rows = WayValidTable.SelectDataRows("WAY_ID" + " = " + way, sort);
            if (rows.Length == 0 && Param.NewProdMod)
            {
                CreateWayValid(way);
                // The second query's result is returned even if CreateWayValid added nothing. For
                // example, an empty way 4 is created and then re-read once, with no further retry.
                return WayValidTable.SelectDataRows("WAY_ID" + " = " + way, sort);
            }
            return rows;
        }

        /// <summary>
        /// Removes subcontracted tools from bradavanUsiPde. Every tool in subContractIds is removed, and tools in
        /// bradavanSubContractTool are removed unless parentSubContractToolIds holds them. The remaining tools are then
        /// planned on one workstation of the part's group.
        /// </summary>
        public override void ProcessSubContractTooling(List<int> bradavanUsiPde, int qty, int mefId)
        {
            // Because && binds tighter than ||, this reads as (BradavanToolSubContract non-null
            // and non-empty) or BradavanSubContractTool non-empty.
            if (BradavanToolSubContract != null && BradavanToolSubContract.Count > 0
                || BradavanSubContractTool.Count > 0)
            {
                if (subContractIds != null)
                {
                    foreach (int tolId in subContractIds)
                        bradavanUsiPde.Remove(tolId);
                }
                foreach (int tolId in bradavanSubContractTool)
                {
                    // Tools inherited from the parent in parentSubContractToolIds stay in
                    // bradavanUsiPde, even when they are in bradavanSubContractTool.
                    if (parentSubContractToolIds.IndexOf(tolId) < 0)
                        bradavanUsiPde.Remove(tolId);
                }
                Nestdet_Row nestdetRow = RowAttached as Nestdet_Row;
                if (nestdetRow != null)
                {
                    DataRow[] rows = processProductionData.GrpWsWayTable.SelectDataRows("NGWW_GRP_ID" + " = " + nestdetRow.GRP_ID
                        , "NGWW_ID" + " Desc");
                    if (rows.Length > 0)
                    {
                        // Rows come in descending NGWW_ID order and the break only leaves the
                        // inner loop. The last match therefore wins, which is the row with the
                        // lowest NGWW_ID whose workstation has a subContractIds tool.
                        int wsId = -1;
                        // For example, take rows NGWW_ID 9 on workstation 3 and NGWW_ID 5 on
                        // workstation 7, both holding a subContractIds tool. Workstation 3 is
                        // found first, then overwritten by 7. A null subContractIds stops the loop
                        // at once and leaves wsId at -1.
                        for (int i = 0; i < rows.Length; i++)
                        {
                            DataRow row = rows[i];
                            if (subContractIds == null)
                                break;
                            foreach (int tolId in subContractIds)
                            {
                                if (processProductionData.WstoolTable.FindPrimaryKey(row["WS_ID"].ToInt32(), tolId) != null)
                                {
                                    wsId = row["WS_ID"].ToInt32();
                                    break;
                                }
                            }
                        }
                        if (wsId == -1)
                            wsId = rows[0]["WS_ID"].ToInt32();
                        // Nothing is planned when the chosen workstation has no valid way rows.
                        if (SelectWayValidRowsForWs(wsId.ToString(), true).Length > 0)
                        {
                            // The tool list given here has already had the subcontracted tools
                            // removed above.
                            AddProcess(null, qty, bradavanUsiPde, wsId, -1, mefId);
                            if (subContractIds != null)
                            {
                                foreach (int tolId in subContractIds)
                                {
                                    // Only tools that are also cutting tools can move the part's
                                    // workstation.
                                    if (processProductionData.BradavanToolingCut.IndexOf(tolId) < 0)
                                        continue;
                                    DataRow[] nedRows = wayValidTable.SelectDataRows("WS_ID" + " = " + wsId);
                                    int wayId = nedRows[0]["WAY_ID"].ToInt32();
                                    // The way is taken from the first way-valid row of wsId. Its
                                    // cut steps are sorted by WV_NEXT, so the earliest cut step's
                                    // workstation is used.
                                    DataRow[] rowsCut = WayValidTable.SelectDataRows("WAY_ID" + " = "
                                        + wayId + " And " + "WPC_PROC" + " = " + WPC_PROC_CUT, "WV_NEXT");
                                    if (rowsCut.Length > 0)
                                    {
                                        nestdetRow.WS_ID = rowsCut[0]["WS_ID"].ToInt32();
                                        // The method returns after the first cutting tool that
                                        // finds a cut step, so later tools in subContractIds are
                                        // not checked.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Answers tooling and workstation questions for one part by reading the production tables held in
 * processProductionData. GetListWsCutPossible goes from a workstation to its ways, then to every
 * workstation on those ways that is flagged for cutting. AddPartTool and AddPartToolAll start at a
 * processing row and recurse into its source processes. The first adds tool quantities into a
 * dictionary owned by the caller, and the second collects matching tooling rows into a list owned
 * by the caller. In new production mode, AddPartTool reads the nest row cached by GetRowAttached.
 */
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.OptimizeCuttingView;

using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        internal List<int> GetListWsCutPossible(int wsId)
        {
            // Holds each way id linked to wsId once, in the order first seen, because the IndexOf
            // check skips repeats.
            var bradavanWay = new List<int>();
            var wayRows = processProductionData.GrpWsWayTable.SelectDataRows($"WS_ID = {wsId}", Grp_Ws_Way.NameTable.USLK_WAY_ID);

            if (wayRows != null)
            {
                foreach (var row in wayRows)
                {
                    if (bradavanWay.IndexOf(row[Grp_Ws_Way.NameTable.USLK_WAY_ID].ToInt32()) < 0) { bradavanWay.Add(row[Grp_Ws_Way.NameTable.USLK_WAY_ID].ToInt32()); }
                }
            }
            // A set, so a workstation reached through several ways is returned once; the list
            // order follows set enumeration, not the way order.
            var bradavanWsId = new HashSet<int>();
            foreach (var way in bradavanWay)
            {
                var rows = processProductionData.PartWsWayValidTable.Where(i => i.WAY_ID == way);
                foreach (var row in rows)
                {
                    // Only USI_CUT equal to 1 counts: if ways 7 and 9 both list workstation 3 with
                    // USI_CUT 1, the result holds a single 3.
                    if (row.USI_CUT.ToInt32() == 1) { bradavanWsId.Add(row.WS_ID.ToInt32()); }
                }
            }
            return bradavanWsId.ToList();
        }
        public override Row GetRowAttached()
        {
            // The lookup result is cached in rowAttached, so later calls reuse it; if the lookup
            // returns null, the next call tries again.
            if (rowAttached == null) //nếu rowAttached đang null thì lấy lại từ ProductionEntityRow
            {
                rowAttached = processProductionData.NestdetTable.FindPrimaryKey(productionEntityRow.PDE_KEY_1);
            }
            return rowAttached;
        }
        /// <summary>
        /// Adds into dictionary, keyed by tool id, the quantity of each tool used by processing pid
        /// scaled by pcs_qty, then repeats for every source process with that source's own
        /// quantity.
        /// </summary>
        private void AddPartTool(int pid, Dictionary<int, int> dictionary, int pcs_qty)
        {
            //lấy all ProcessingToolingRow (dùng tooling)
            Processing_Row partprocessingRow = processProductionData.ProcessingTable.FindPrimaryKey(pid);

            //check có bind part-processing 
            if (partprocessingRow.PCS_KO.ToInt32() == 0)
            {
                //lấy các row là dùng cụ
                var bradavanRow = processProductionData.ProcessingToolingTable.SelectDataRows(string.Format($"{Processing_Tooling_Row.NameTable.PCE_ID} = {partprocessingRow.PCS_ID.ToInt32(-1)}"), Processing_Tooling_Row.NameTable.PTL_ID);
                if (bradavanRow != null)
                {
                    foreach (var row in bradavanRow)
                    {
                        // check dùng dao hay dùng bản vẽ
                        if (row[Processing_Tooling_Row.NameTable.PCT_ACT].ToInt32() <= 0)
                        {
                            continue;
                        }
                        // Together with the previous check, only PCT_ACT values 1 and 2 reach the
                        // quantity step.
                        if (row[Processing_Tooling_Row.NameTable.PCT_ACT].ToInt32() >= 3)
                        {
                            continue;
                        }

                        // Falls back to -1 when PTL_ID does not convert, so such rows all land
                        // under key -1.
                        int partToolId = row[Processing_Tooling_Row.NameTable.PTL_ID].ToInt32(-1); // xét loại dao dùng id nào
                        int qty = 0;
                        if (Param.NewProdMod)
                        {
                            // Assumes the attached row is a Nestdet_Row; its PCE_ID and the tool
                            // id form the PartToolTable key.
                            var u = (Nestdet.Nestdet_Row)GetRowAttached(); //dao dùng hao phí trên tấm nguyên
                            var utRow = processProductionData.PartToolTable.FindPrimaryKey(u.PCE_ID, partToolId);
                            if (utRow != null)
                            {
                                // For example, PTO_QTY 2 with pcs_qty 5 adds 10.
                                qty = utRow.PTO_QTY.ToInt32(0) * pcs_qty;
                            }
                        }
                        else
                        {
                            var rows = WayValidTable.SelectDataRows("WS_ID = " + partprocessingRow.WS_ID + " and PTL_ID = " + partToolId, Grp_Ws_Way.NameTable.MAX_QTY30);
                            // Only the first matching row is used; with no match, qty stays 0 but
                            // the tool is still entered below.
                            if (rows != null) { if (rows.Length != 0) { qty = rows[0][Grp_Ws_Way.NameTable.MAX_QTY30].ToInt32(0) * pcs_qty; } }
                        }

                        if (!dictionary.ContainsKey(partToolId))
                        {
                            dictionary.Add(partToolId, qty);
                        }
                        else
                        {
                            // Repeated tools accumulate: an existing 4 plus a new 10 gives 14.
                            dictionary[partToolId] = dictionary[partToolId] + qty;
                        }
                    }
                }
            }

            //SUB PROCESS
            var bradavanSubRow = partprocessingRow.DataRow.GetChildRows(Processing_Row.NameTable.Processing_Processing_FKC);
            // Sub-processes are walked whether or not PCS_KO was zero above.
            if (bradavanSubRow != null)
            {
                foreach (var row in bradavanSubRow)
                {
                    int pcsQty = pcs_qty;
                    System.Data.DataRow sourceProRow = ((System.Data.DataTable)processProductionData.ProcessingTable.GetTable()).Rows.Find(row[Processing_Source_Row.NameTable.PCS_SRC_PID]);
                    if (sourceProRow != null)
                    {
                        // A source row is used only when it belongs to this entity's PDE_ID and
                        // its PCT_USE is not 1; otherwise it is treated as not found.
                        if (sourceProRow[Processing_Row.NameTable.PDE_ID].ToInt32(0) != PDE_ID.ToInt32(0) || sourceProRow[Processing_Row.NameTable.PCT_USE].ToInt32(0) == 1)
                        {
                            sourceProRow = null;
                        }
                    }

                    if (sourceProRow == null)
                    {
                        var ppeRow = processProductionData.ProcessingProdEntityTable.FindDataRow(row[Processing_Source_Row.NameTable.PCS_SRC_PID].ToInt32(0), PDE_ID.ToInt32(0));
                        if (ppeRow != null)
                        {
                            // For example, PCS_QTY 3 and PCE_QTY 4 give 12; with no link row,
                            // pcsQty keeps the parent's pcs_qty.
                            pcsQty = processProductionData.ProcessingTable.FindPrimaryKey(ppeRow[Processing_Prod_Entity_Row.NameTable.PCS_ID]).PCS_QTY.ToInt32(0) * ppeRow[Processing_Prod_Entity_Row.NameTable.PCE_QTY].ToInt32(0);
                        }
                    }
                    else
                    {
                        pcsQty = sourceProRow[Processing_Row.NameTable.PCS_QTY].ToInt32(0);
                    }

                    AddPartTool(row[Processing_Source_Row.NameTable.PCS_SRC_PID].ToInt32(0), dictionary, pcsQty);
                }
            }



        }
        /// <summary>
        /// Appends to list the tooling row for toolId on pid when its PCT_ACT is above 0, including
        /// values of 3 or more, then does the same for each source of pid, depth first.
        /// </summary>
        private void AddPartToolAll(int pid, int toolId, List<Processing_Tooling_Row> list)
        {
            var row = processProductionData.ProcessingToolingTable.FindById(pid, toolId);
            if (row != null && row.PCT_ACT.ToInt32(0) > 0)
            {
                list.Add(row);
            }

            // Source links come from ProcessingSrcTable rows whose PCE_ID equals pid; each one
            // recurses with its PCS_SRC_PID.
            var rowlst1 = processProductionData.ProcessingSrcTable.SelectDataRows($"PCE_ID = {pid}");
            if (rowlst1 != null)
            {
                foreach (var row1 in rowlst1)
                {
                    AddPartToolAll(row1[Processing_Source_Row.NameTable.PCS_SRC_PID].ToInt32(0), toolId, list);
                }
            }
        }
    }
}

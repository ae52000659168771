/*
 * Finds the processing steps of a production entity and reduces or removes them when quantities
 * are taken off a workstation. Lookups filter ProcessingTable by entity and by workstation or
 * node, then walk parent and child relations recursively. dux does the main work: it finds the
 * entity's step on a workstation and clears its export flag, then lowers the step's quantity,
 * deletes it and returns the linked entity quantities and source ids, or marks tools on it. Ids of
 * steps whose export flag was cleared stay in exportClearedProcessingIds until ClearDataExport
 * empties that list. Two collectors gather distinct tool ids whose PCT_ACT equals 1, one along a
 * given workstation order and one through source rows.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Production
{
    public partial class ProcessProductionManager
    {
        Processing_Row GetProcessingByNode(int productionEntityId, int processNode)
        {
            return processProductionData.ProcessingTable.SelectFirst($"PDE_ID={productionEntityId} and PCS_NODE={processNode}");
        }
        Processing_Row FindProcessingFromStartWs(int productionEntityId, int targetWsId, int startWsId)
        {
            DataRow[] bradavanRow = null;
            Processing_Row row = null;
            // Non-positive workstation ids end the search at once with null.
            if (targetWsId <= 0 || startWsId <= 0) return row;
            bradavanRow = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID={productionEntityId} and WS_ID={startWsId}");
            if (bradavanRow != null && bradavanRow.Length > 0)
            {
                // Only the first row on the start workstation becomes the root. The root itself is
                // never compared with targetWsId, so a target equal to the start workstation is
                // found only if a descendant also sits on it.
                row = FindChildProcessingOnWs(productionEntityId, bradavanRow[0], targetWsId);
            }
            return row;
        }

        Processing_Row FindChildProcessingOnWs(int productionEntityId, DataRow parentRow, int wsId)
        {
            DataRow[] bradavanWs = parentRow.GetChildRows(Processings.TBPROCESSING_RELATION_PART);
            if (bradavanWs != null)
            {

                for (int i = 0; i < bradavanWs.Length; i++)
                {
                    DataRow row = bradavanWs[i];
                    // Each child row carries the node of the step it points to, and FindById
                    // resolves that node. Steps of another entity are skipped along with
                    // everything below them.
                    Processing_Row wsRow = processProductionData.ProcessingTable.FindById(row[Processings.PCS_NODE].ToInt32());
                    if (wsRow != null && wsRow.PDE_ID.ToInt32() == productionEntityId)
                    {
                        if (wsRow.WS_ID.ToInt32() == wsId) return wsRow;
                        // This child's subtree is searched before its next sibling, so the first
                        // match in depth-first order is returned.
                        Processing_Row res = FindChildProcessingOnWs(productionEntityId, wsRow.DataRow, wsId);
                        if (res != null) return res;
                    }
                }
            }

            return null;
        }

        Dictionary<int, int> dux(ProductionEntity entity, int wsId, int quantity, bool markTools, bool subContract, List<int> toolIds, out List<int> sourceIds, ref Processing_Row lastRow)
        {
            Dictionary<int, int> res = new Dictionary<int, int>();
            DataRow[] bradavanRow;
            sourceIds = new List<int>();
            // If the entity has no step on wsId, the method returns an empty dictionary and empty
            // sourceIds and leaves lastRow unchanged. Only the first matching step is handled.
            bradavanRow = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID={entity.PDE_ID} and WS_ID={wsId}");
            if (bradavanRow != null && bradavanRow.Length != 0)
            {
                var rows = bradavanRow[0].ToSpRow<Processing_Row>();
                // The export data is loaded before the flag is cleared. The step id goes into exportClearedProcessingIds
                // so ClearDataExport can drop it later, and the entity loses its export flag too.
                if (rows.PCS_EXP.ToInt32() == 1)
                {
                    processProductionData.LoadDataExport();
                    //ko thể xuất khẩu hoặc nhập khẩu được nữa
                    rows.PCS_EXP = 0;
                    rows.PCS_EXP_DATE = System.DBNull.Value;
                    exportClearedProcessingIds.Add(rows.PCS_ID.ToInt32());
                    entity.PDE_EXP = 0;
                }
                // The reduce or delete path runs unless markTools and subContract are both true.
                // Only that combination reaches the tool-marking branch.
                if (!markTools || !subContract)
                {
                    // Example: if the step holds 10 and quantity is 4, the step is only reduced
                    // and becomes the new lastRow. If quantity is 10 or more, the whole step is
                    // consumed below.
                    if (rows.PCS_QTY.ToInt32() > quantity)
                    {
                        // The previous lastRow is passed in before it is replaced, so the call
                        // receives the step handled on the prior call.
                        res = entity.DecreaseQuantityOnWs(rows, wsId, quantity, lastRow, out sourceIds);
                        lastRow = rows;
                        return res;
                    }

                    bool removeProcess = true;
                    if (subContract)
                    {
                        bradavanRow = processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID=" + rows.PCS_ID);
                        // Tools listed in BradavanSubContractToolOnly stay on the step, and keeping any
                        // one of them keeps the whole step. Every other tool row of the step is
                        // removed from the tooling table.
                        for (int i = bradavanRow.Length - 1; i >= 0; i += -1)
                        {
                            DataRow r = bradavanRow[i];
                            if (entity.BradavanSubContractToolOnly != null && entity.BradavanSubContractToolOnly.IndexOf(r["tol_id"].ToInt32()) >= 0)
                            {
                                removeProcess = false;
                                continue;
                            }
                            processProductionData.ProcessingToolingTable.Remove(r.ToSpRow<Processing_Tooling_Row>());

                        }
                    }
                    // If a kept tool set removeProcess to false, the step stays and res comes back
                    // empty, with empty sourceIds.
                    if (removeProcess)
                    {
                        res = DeleteProcessAndGetLinks(rows, out sourceIds);
                    }
                    return res;
                }
                else
                {
                    bradavanRow = processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID=" + rows.PCS_ID);
                    bool allMarked = true;
                    for (int i = 0; i < bradavanRow.Length; i++)
                    {
                        DataRow r = bradavanRow[i];

                        // Tools named in toolIds get pct_act set to 3. When toolIds is null, no
                        // row is marked and allMarked becomes false as soon as any tool row
                        // exists.
                        if (toolIds != null && toolIds.IndexOf(r["tol_id"].ToInt32()) >= 0)
                        {
                            r["pct_act"] = 3;
                        }
                        else
                        {
                            allMarked = false;
                        }
                    }

                    // allMarked also stays true when the step has no tool rows, so such a step
                    // gets NB_PART 0 as well.
                    if (allMarked)
                    {
                        rows.NB_PART = 0;
                    }
                }

            }
            return res;
        }

        public void ClearDataExport()
        {
            processProductionData.ClearDataExport();
            // Clearing the id list after the data side leaves it holding only steps cleared since
            // the last call.
            exportClearedProcessingIds.Clear();
        }

        Dictionary<int, int> DeleteProcessAndGetLinks(Processing_Row processRow, out List<int> sourceIds)
        {
            Dictionary<int, int> res = null;
            sourceIds = new List<int>();
            DataRow[] bradavanRow;
            res = new Dictionary<int, int>();
            bradavanRow = processRow.DataRow.GetChildRows(Processings.TBPROCESSING_PROD_ENTITY_RELATION_PART);
            Processing_Prod_Entity_Row entityRow;
            for (int i = 0; i < bradavanRow.Length; i += 1)
            {
                entityRow = bradavanRow[i].ToSpRow() as Processing_Prod_Entity_Row;
                if (entityRow != null)
                {
                    // Links back to the step's own entity are left out. Keys are entity ids, so
                    // two links to the same other entity make Dictionary.Add throw.
                    if (processRow.PDE_ID.ToInt32() != entityRow.PDE_ID.ToInt32())
                    {
                        res.Add(entityRow.PDE_ID.ToInt32(), entityRow.PPE_QTY.ToInt32());
                    }
                }

            }
            bradavanRow = processRow.DataRow.GetChildRows(Processings.TBPROCESSING_SRC_RELATION_PART);
            Processing_Src_Row srcRow;
            for (int i = 0; i < bradavanRow.Length; i += 1)
            {
                srcRow = bradavanRow[i].ToSpRow() as Processing_Src_Row;
                // Each source row adds its PCS_ID to sourceIds. Rows that do not convert to
                // Processing_Src_Row are skipped.
                if (srcRow != null) sourceIds.Add(srcRow.PCS_ID.ToInt32());
            }

            // Both child sets are read before DeleteProcess runs, so they reflect the step as it
            // was before deletion.
            DeleteProcess(processRow);
            return res;
        }
        List<int> GetActiveToolsAlongWsChain(Processing_Row processRow, List<int> wsIds)
        {
            List<int> tools = new List<int>();
            // wsIds gives the workstation order, and the walk moves toward index 0. Example: with
            // wsIds [5, 8, 12] and a start step on 12, tools are gathered from the step on 12,
            // then its parent on 8, then the parent on 5. A start workstation missing from wsIds
            // gives -1, so only the start step is scanned.
            int wsIndex = wsIds.IndexOf(processRow.WS_ID.ToInt32());
            while (processRow != null)
            {

                DataRow[] toolingRows = processRow.DataRow.GetChildRows(Processings.TBPROCESSING_TOOLING_RELATION_PART);
                Processing_Tooling_Row tooling;
                for (int i = 0; i < toolingRows.Length; i += 1)
                {
                    tooling = toolingRows[i].ToSpRow() as Processing_Tooling_Row;
                    if (tooling == null) continue;
                    // A tool id is added only once, at the first step where it appears active, so
                    // the start step's tools come first.
                    if (tooling.PCT_ACT.ToInt32() == 1 && tools.IndexOf(tooling.TOL_ID.ToInt32()) == -1)
                    {
                        tools.Add(tooling.TOL_ID.ToInt32());
                    }
                }
                wsIndex--;
                if (wsIndex >= 0)
                {
                    DataRow[] parentRows = processRow.DataRow.GetChildRows(Processings.TBPROCESSING_PARENT_RELATION_PART);

                    // With no parent rows, processRow keeps its value. That step is then
                    // rescanned, adding nothing new, until wsIndex falls below zero.
                    if (parentRows != null)
                    {
                        DataRow parentRow;
                        for (int j = 0; j < parentRows.Length; j += 1)
                        {
                            parentRow = parentRows[j];
                            // The first parent step on workstation wsIds[wsIndex] continues the
                            // walk. If no parent matches, processRow ends as null and the loop
                            // stops.
                            processRow = processProductionData.ProcessingTable.FindPrimaryKey(new object[] { parentRow[Processings.PCS_ID] });
                            if (processRow != null && processRow.WS_ID.ToInt32() == wsIds[wsIndex])
                            {
                                break;
                            }
                            processRow = null;
                        }
                    }
                }
                else
                {
                    processRow = null;
                }
            }

            return tools;
        }
        List<int> GetActiveToolsWithSources(Processing_Row processRow)
        {
            List<int> tools = new List<int>();
            // A null row yields an empty list, which also ends the recursion when a source lookup
            // finds nothing.
            if (processRow != null)
            {
                DataRow[] rows = processRow.DataRow.GetChildRows(Processings.TBPROCESSING_TOOLING_RELATION_PART);
                Processing_Tooling_Row tooling;
                for (int i = 0; i < rows.Length; i += 1)
                {
                    tooling = rows[i].ToSpRow() as Processing_Tooling_Row;
                    if (tooling == null) continue;
                    if (tooling.PCT_ACT.ToInt32() == 1 && tools.IndexOf(tooling.TOL_ID.ToInt32()) == -1)
                    {
                        tools.Add(tooling.TOL_ID.ToInt32());
                    }
                }
                // The source rows are selected before processRow is reused below, so overwriting
                // it does not affect this loop.
                rows = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format("PCS_ID={0}", processRow.PCS_ID));
                for (int i = 0; i < rows.Length; i += 1)
                {
                    var srcRow = rows[i];
                    processRow = processProductionData.ProcessingTable.FindPrimaryKey(new object[] { srcRow[Processing_Src_Table.cPCS_ID_SRC] });
                    // Each source's tools, including those of its own sources, are merged
                    // depth-first after this step's tools, with duplicates dropped.
                    foreach (var item in GetActiveToolsWithSources(processRow))
                    {
                        if (tools.IndexOf(item) < 0)
                        {
                            tools.Add(item);
                        }
                    }
                }
            }

            return tools;
        }
    }
}

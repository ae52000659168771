/*
 * Removes one tool from a production entity's work on a workstation and re-routes that work. It
 * first finds the entity's unbypassed processing row on the workstation whose tooling for the tool
 * is active. In the subcontract case, a workstation with WS_CON = 1 has the tooling row deleted
 * and the tool re-enabled on the bypassed rows. Any other subcontract workstation marks the
 * tooling row 3 and rebuilds it as a removed-tooling process on a workstation found through
 * WayValidTable. Without subcontract, routes come from GetWayToWs and a DataView over
 * WayValidTable chooses a cut workstation for each way before processes are disabled or created.
 * Every path reads and writes the shared processProductionData tables, and false means no usable
 * way or workstation was found.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using NormeLin.Base.Tooling;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.WsTool;

namespace NormeLin.Plm.Production
{
    public partial class ProcessProductionManager
    {
        /// <summary>
        /// Returns true when nothing needed doing or the re-routing was applied, and false only
        /// when no valid way or workstation row was found. Substitute entities are handled by
        /// calling this method again on each of them, with subContract left false.
        /// </summary>
        public bool RemoveToolingForProductionEntityOnWs(ProductionEntity productionEntity, int wsId, int tolId, bool subContract = false)
        {
            // Filled only on the non-cut path, from the first USI_SORT-ordered way row of each
            // way.
            int wscutId = 0;
            bool isProcessingToolingActive = false;
            bool hasWscutProcessingTooling = false;
            // This field and the processing row on the next line are set together, and only by the
            // first matching row in the loop below.
            Processing_Tooling_Row editedProcessingToolingRow = null;
            Processing_Row processingRowEdited = null;
            // BYP_ACT = 0 keeps the processing rows that are not bypassed, and the bypassed rows
            // are gathered later. The ids are joined straight into the filter text.
            DataRow[] rowsSelected = processProductionData.ProcessingTable.SelectDataRows("WS_ID = " + wsId + " AND PDE_ID = " + productionEntity.PDE_ID + " AND BYP_ACT = 0");
            for (int i = 0; i < rowsSelected.Length; i++)
            {
                DataRow processingRow = rowsSelected[i];

                // Looks up the tooling row by the processing id, read through lm.iwe(1312353),
                // together with tolId. A null result means the tool is not on this processing row.
                editedProcessingToolingRow = processProductionData.ProcessingToolingTable.FindById(processingRow[global::lm.iwe(1312353)].ToInt32(0), tolId);
                // Only PCT_ACT equal to 1 counts as active. A row already marked 3 by the
                // subcontract path below no longer matches.
                isProcessingToolingActive = editedProcessingToolingRow != null && editedProcessingToolingRow.PCT_ACT.ToInt32(0) == 1;

                if (isProcessingToolingActive)
                {
                    processingRowEdited = processingRow.ToSpRow<Processing_Row>();
                    // The first active match wins, and any later processing rows on the same
                    // workstation are left untouched.
                    break;
                }
            }
            // When no row has the tool active, control skips straight to the final return true
            // without changing anything.
            if (isProcessingToolingActive)
            {
                if (subContract)
                {
                    List<int> bradavanWscut;
                    // The workstation must exist in WsTable, because FindPrimaryKey's result is
                    // dereferenced directly. WS_CON = 1 selects deletion of the tooling row rather
                    // than marking it.
                    if (processProductionData.WsTable.FindPrimaryKey(wsId).WS_CON.ToInt32(0) == 1)
                    {
                        // bradavanWscut stays null unless removing this tooling leaves the processing
                        // row with no tooling at all; that null is what decides, further down,
                        // whether the bar case still has to strip the remaining tooling.
                        bradavanWscut = null;
                        ((Collection<Processing_Tooling_Row>)processProductionData.ProcessingToolingTable).Remove(editedProcessingToolingRow);
                        // Counts the tooling rows still left on the edited processing row after
                        // the removal above.
                        if (processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + processingRowEdited.PCS_ID.ToInt32(0)).Length == 0)
                        {
                            bradavanWscut = new List<int>();
                            // The out parameter replaces the list created just above, so
                            // bradavanWscut becomes non-null and the bar clean-up below is
                            // skipped.
                            ChangeBradavanWscutToDisableAndChangeQty(processingRowEdited, out bradavanWscut);
                        }

                        // Selects the bypassed processing rows (BYP_ACT = 1) of the same entity
                        // and workstation, which will take over the tool.
                        DataRow[] rowsSelectedWscutEdited = processProductionData.ProcessingTable.SelectDataRows(("PDE_ID = " + productionEntity.PDE_ID) + " AND BYP_ACT = 1 AND WS_ID = " + wsId);
                        for (int i = 0; i < rowsSelectedWscutEdited.Length; i++)
                        {
                            DataRow wscutRow = rowsSelectedWscutEdited[i];
                            // Tools listed in BradavanToolingCut also move the attached row onto the
                            // workstation of the bypassed processing row.
                            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0)
                                productionEntity.ChangeWsCutOnRowAttached(wscutRow[global::lm.iwe(1312953)].ToInt32(0));
                            // Finds the bypassed row's tooling rows for the same tool. The filter
                            // is built from lm.iwe pieces around that row's id and tolId.
                            DataRow[] rowsSelected2 = processProductionData.ProcessingToolingTable.SelectDataRows(global::lm.iwe(1312813) + wscutRow[global::lm.iwe(1312353)].ToInt32(0) + global::lm.iwe(1312807) + tolId + global::lm.iwe(1312820));
                            for (int j = 0; j < rowsSelected2.Length; j++)
                            {
                                DataRow editedRow = rowsSelected2[j];

                                // Writes 1 into the flag column of each matching tooling row on
                                // the bypassed row.
                                editedRow[global::lm.iwe(1312770)] = 1;
                                // The target column is filled only while it reads 0, so an
                                // existing value is kept. For example, 4 in the source column with
                                // PDE_NB_PART_UNI 2.5 gives 10.
                                if (wscutRow[global::lm.iwe(1312794)].ToInt32(0) == 0)
                                    wscutRow[global::lm.iwe(1312794)] = wscutRow[global::lm.iwe(1312786)].ToInt32(0) * productionEntity.PDE_NB_PART_UNI.ToDouble(0);
                            }
                        }
                        // Null here means the edited processing row still had other tooling after
                        // the removal.
                        if (bradavanWscut == null)
                        {
                            // For bar entities, every remaining tool follows the same hand-over to
                            // the bypassed rows, and then the processing row itself is disabled.
                            if (productionEntity is ProductionEntity_Bar)
                            {
                                DataRow[] processingToolingRows = processProductionData.ProcessingToolingTable.SelectDataRows(global::lm.iwe(1312813) + processingRowEdited.PCS_ID);
                                // Walks the selected rows from last to first, and each tooling row
                                // is removed from ProcessingToolingTable once its bypassed
                                // counterparts are updated.
                                for (int i = processingToolingRows.Length - 1; i >= 0; i--)
                                {
                                    DataRow processingToolingRow = processingToolingRows[i];
                                    Processing_Tooling_Row row = processingToolingRow.ToSpRow() as Processing_Tooling_Row;
                                    for (int j = 0; j < rowsSelectedWscutEdited.Length; j++)
                                    {
                                        DataRow wscutRow = rowsSelectedWscutEdited[j];
                                        // The cut workstation is moved per remaining tool, using
                                        // the same BradavanToolingCut test that was applied to
                                        // tolId above.
                                        if (processProductionData.BradavanToolingCut.IndexOf(row.TOL_ID.ToInt32(0)) >= 0)
                                            productionEntity.ChangeWsCutOnRowAttached(wscutRow[global::lm.iwe(1312953)].ToInt32(0));
                                        DataRow[] rowsSelected3 = processProductionData.ProcessingToolingTable.SelectDataRows(global::lm.iwe(1312813) + wscutRow[global::lm.iwe(1312353)].ToInt32(0) + global::lm.iwe(1312807) + row.TOL_ID.ToInt32(0) + global::lm.iwe(1312820));
                                        for (int k = 0; k < rowsSelected3.Length; k++)
                                        {
                                            DataRow editedRow = rowsSelected3[k];

                                            editedRow[global::lm.iwe(1312770)] = 1;
                                            if (wscutRow[global::lm.iwe(1312794)].ToInt32(0) == 0)
                                                wscutRow[global::lm.iwe(1312794)] = wscutRow[global::lm.iwe(1312786)].ToInt32(0) * productionEntity.PDE_NB_PART_UNI.ToDouble(0);
                                        }

                                    }
                                    if (row != null)
                                        ((Collection<Processing_Tooling_Row>)processProductionData.ProcessingToolingTable).Remove(row);
                                }
                                // Same closing step as the empty-tooling case above, now reached
                                // after all the remaining tooling has been removed.
                                bradavanWscut = new List<int>();
                                ChangeBradavanWscutToDisableAndChangeQty(processingRowEdited, out bradavanWscut);
                            }
                        }

                        // Returns true whether or not any bypassed rows were found to take the
                        // tool over.
                        return true;

                    }
                    else
                    {
                        // Marking the row 3 instead of deleting it keeps the row but fails the
                        // PCT_ACT == 1 test on later calls.
                        editedProcessingToolingRow.PCT_ACT = 3;
                        // rowsSelected2 holds the other tooling rows of this processing row with
                        // TOL_ACT = 0. It is reused below for bar entities. When it is empty,
                        // NB_PART is set to 0 at once.
                        DataRow[] rowsSelected2 = processProductionData.ProcessingToolingTable.SelectDataRows(global::lm.iwe(1312813) + editedProcessingToolingRow.PCS_ID + " AND TOL_ACT = 0");
                        if (rowsSelected2.Length == 0)
                            processingRowEdited.NB_PART = 0;
                        // Looks for a way row that still uses the tool (WSV_USE > 0). The
                        // fallbacks below run only when there is none.
                        WayValid_Row wayValidCurrent = productionEntity.WayValidTable.SelectFirst($"TOL_ID = {tolId} AND WSV_USE > 0");

                        if (wayValidCurrent == null)
                        {
                            //quand la tooling n'est pas toujours dans la nomenclature
                            var partwork = productionEntity as ProductionEntity_Part;
                            // Parts attached to a Nestdet row consult only the first active
                            // GrpWsWay row of their group whose GWW_WORKREF is 1 or 2.
                            if (partwork != null)
                            {
                                var Nestdet = partwork.RowAttached as Nestdet_Row;
                                if (Nestdet != null)
                                {
                                    DataRow[] grpSelectedStartFinish = processProductionData.GrpWsWayTable.SelectDataRows("US_ACT > 0 AND GRP_ID = "
                                    + Nestdet.GRP_ID.ToInt32(0) + " AND GWW_WORKREF IN (1,2)");
                                    if (grpSelectedStartFinish.Length > 0)
                                    {
                                        // SelectWayValidRowsForWs is called before the same lookup
                                        // is repeated, so the second SelectFirst sees what that
                                        // call selected for the group's workstation.
                                        productionEntity.SelectWayValidRowsForWs(grpSelectedStartFinish[0][global::lm.iwe(1312953)].ToString(), false);
                                        wayValidCurrent = productionEntity.WayValidTable.SelectFirst($"TOL_ID = {tolId} AND WSV_USE > 0");
                                    }
                                }
                            }
                            else if (productionEntity is ProductionEntity_Bar)
                            {
                                // Bars scan every active GrpWsWay row with GWW_WORKREF = 2. A
                                // workstation is tried only if WstoolTable lists the tool on it,
                                // and the scan stops at the first one that yields a way row.
                                DataRow[] grpSelectedStartFinish = processProductionData.GrpWsWayTable.SelectDataRows("US_ACT > 0 AND GWW_WORKREF = 2");
                                for (int i = 0; i < grpSelectedStartFinish.Length; i++)
                                {
                                    DataRow row = grpSelectedStartFinish[i];
                                    DataRow[] rowSelectedToolingCurrent = processProductionData.WstoolTable.SelectDataRows("US_ACT > 0 AND WS_ID = " + row[global::lm.iwe(1312953)] + global::lm.iwe(1312807) + tolId);
                                    if (rowSelectedToolingCurrent.Length > 0)
                                    {
                                        productionEntity.SelectWayValidRowsForWs(row[global::lm.iwe(1312953)].ToString(), false);
                                        wayValidCurrent = productionEntity.WayValidTable.SelectFirst($"TOL_ID = {tolId} AND WSV_USE > 0");
                                        if (wayValidCurrent != null)
                                            break;
                                    }
                                }
                            }

                        }

                        // If every lookup failed, the method returns false, but the tooling row
                        // stays marked 3 and NB_PART may already be 0.
                        if (wayValidCurrent != null)
                        {
                            var dtWway = productionEntity.GetDataTableOnWsIdSrc(wayValidCurrent.WS_ID.ToInt32(0));
                            // Computes the ways from the found way row's workstation to wsId.
                            List<WayQuantity> bradavanWayquantity = productionEntity.GetWayToWs(dtWway, wsId, false, false, true);


                            // Without a computed route, the way of the found row is used together
                            // with the whole quantity of the edited processing row, so
                            // bradavanWayquantity[0] always exists below.
                            if (bradavanWayquantity.Count == 0)
                            {
                                WayQuantity way = new WayQuantity();
                                way.Way = wayValidCurrent.GWW_WAY.ToInt32(0);
                                way.Quantity = processingRowEdited.PCS_QTY.ToInt32(0);
                                bradavanWayquantity.Add(way);
                            }
                            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0)
                                productionEntity.ChangeWsCutOnRowAttached(wayValidCurrent.WS_ID.ToInt32(0));
                            // Only the first way quantity is passed, so a multi-way result still
                            // creates a single removed-tooling process for tolId.
                            productionEntity.CreateProcessToolingRemoved(wayValidCurrent.WS_ID.ToInt32(0), tolId, bradavanWayquantity[0],
                                wayValidCurrent.USI_QTY.ToInt32(0), wayValidCurrent.GWW_LEVEL.ToInt32(0), mefId, null, new List<int>(), processingRowEdited, false);
                            if (productionEntity is ProductionEntity_Bar)
                            {
                                for (int i = 0; i < rowsSelected2.Length; i++)
                                {
                                    DataRow row = rowsSelected2[i];
                                    row[global::lm.iwe(1312770)] = 3;
                                    if (processProductionData.BradavanToolingCut.IndexOf(row[global::lm.iwe(1313681)].ToInt32(0)) >= 0)
                                        productionEntity.ChangeWsCutOnRowAttached(wayValidCurrent.WS_ID.ToInt32(0));
                                    productionEntity.CreateProcessToolingRemoved(wayValidCurrent.WS_ID.ToInt32(0), row[global::lm.iwe(1313681)].ToInt32(0), bradavanWayquantity[0],
                                        wayValidCurrent.USI_QTY.ToInt32(0), wayValidCurrent.GWW_LEVEL.ToInt32(0), mefId, null, new List<int>(), processingRowEdited, false);
                                }
                                processingRowEdited.NB_PART = 0;
                            }
                            return true;
                        }
                        return false;
                    }
                }

                // Non-subcontract path: the ways leading to wsId are computed from the entity's
                // own table for that workstation.
                DataTable ptwDatatable = productionEntity.GetDataTableOnWsIdSrc(wsId);
                List<WayQuantity> bradavanWayQuantity = productionEntity.GetWayToWs(ptwDatatable, wsId, false, false, true);
                // Membership in BradavanToolingCut chooses between the cut branch, which picks a
                // cut workstation per way, and the plain disable branch.
                bool isExclusionToolingCut = processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0;
                // One DataView over WayValidTable is reused throughout. Each step replaces its
                // RowFilter and Sort, so a row read from it reflects the most recent filter only.
                using (DataView dwayValid = new DataView(productionEntity.WayValidTable.GetTable()))
                {
                    if (isExclusionToolingCut)
                    {
                        foreach (WayQuantity wayQuantity in bradavanWayQuantity)
                        {
                            // The first row under USI_SORT order supplies wsIdToMaintain, read
                            // through lm.iwe(1313283).
                            dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + global::lm.iwe(1313425) + wsId;
                            dwayValid.Sort = "USI_SORT";
                            if (dwayValid.Count > 0)
                            {
                                int wsIdToMaintain = dwayValid[0][global::lm.iwe(1313283)].ToInt32(0);
                                Tooling_Row toolingcurrentRowToMaintaint = processProductionData.ToolingTable.FindPrimaryKey(tolId);
                                // A tooling whose TOL_COR is 196609 filters on WS_ID. Any other
                                // tooling, or a tolId missing from ToolingTable, filters on
                                // WSV_TOL and USI_ID.
                                bool isTrimStrip = toolingcurrentRowToMaintaint != null ? toolingcurrentRowToMaintaint.TOL_COR.ToInt32(0) == 196609 : false;
                                if (isTrimStrip)
                                    dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + " AND WS_ID = " + wsIdToMaintain;
                                else
                                    dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + " AND WSV_TOL = " + tolId + " AND USI_ID = " + wsIdToMaintain;

                                dwayValid.Sort = global::lm.iwe(1313283);
                                hasWscutProcessingTooling = false;
                                // For bars, a candidate whose GetErrorMessageWsCut is non-empty is
                                // replaced by refiltering on its own lm.iwe(1313283) value, and
                                // the loop tries again. The first candidate without an error is
                                // accepted. Non-bar entities accept the first row as it stands.
                                while (dwayValid.Count > 0 && !hasWscutProcessingTooling)
                                {
                                    var ProductionEntityRowCut = productionEntity as ProductionEntity_Bar;
                                    if (ProductionEntityRowCut != null)
                                    {
                                        if (!string.IsNullOrEmpty(ProductionEntityRowCut.GetErrorMessageWsCut(dwayValid[0][global::lm.iwe(1312953)].ToInt32(0))))
                                        {
                                            wsIdToMaintain = dwayValid[0][global::lm.iwe(1313283)].ToInt32(0);
                                            dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + " AND WSV_TOL = " + tolId + " AND USI_ID = " + wsIdToMaintain;
                                            dwayValid.Sort = global::lm.iwe(1313283);
                                        }
                                        else
                                        {
                                            // toolingcurrentRowToMaintaint is dereferenced here,
                                            // so the tool must be in ToolingTable. For the
                                            // trim-cut tool, the nest bar's optimize row has its
                                            // trim cut disabled.
                                            if (toolingcurrentRowToMaintaint.TOL_ID.ToInt32(0) == processProductionData.TrimCutTooling)
                                            {
                                                var optimizeRow = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(ProductionEntityRowCut.RowAttached as NestBar_Row);
                                                optimizeRow.TrimCutMode = TrimCutMode.Disable;
                                            }
                                            wayQuantity.WsCutId = dwayValid[0][global::lm.iwe(1312953)].ToInt32(0);
                                            hasWscutProcessingTooling = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        wayQuantity.WsCutId = dwayValid[0][global::lm.iwe(1312953)].ToInt32(0);
                                        hasWscutProcessingTooling = true;
                                    }

                                }
                                // No candidate left under the last filter makes the whole call
                                // fail with false, even if earlier ways were already assigned a
                                // WsCutId.
                                if (dwayValid.Count == 0)
                                    return false;
                                wayQuantity.WsCutId = dwayValid[0][global::lm.iwe(1312953)].ToInt32(0);
                            }
                            else
                                return false;
                        }
                        // Vérifier si on a qu'une seule wsCutdans lequel le tooling est présent
                        if (bradavanWayQuantity.Count == 1)
                        {
                            // With exactly one way, the original entity itself moves to that cut
                            // workstation and no new entity is created.
                            productionEntity.ChangeWsCutOnRowAttached(bradavanWayQuantity[0].WsCutId);
                            // Finds the way row on the chosen cut workstation. Its lm.iwe(1313283)
                            // and lm.iwe(1313867) columns feed DisableAndCreateProcess.
                            dwayValid.RowFilter = global::lm.iwe(1313423) + bradavanWayQuantity[0].Way + global::lm.iwe(1313425) + bradavanWayQuantity[0].WsCutId;

                            if (dwayValid.Count > 0)
                            {
                                int wscut = dwayValid[0][global::lm.iwe(1313283)].ToInt32(0);
                                productionEntity.DisableAndCreateProcess(bradavanWayQuantity[0], wsId, bradavanWayQuantity[0].WsCutId, tolId, wscut, dwayValid[0][global::lm.iwe(1313867)].ToInt32(0), mefId, processingRowEdited);

                                // Each substitute entity goes through this method again, and then
                                // ProductionEntityDelete is raised for the current entity with
                                // this manager as sender.
                                if (productionEntity.BradavanSubstitute.Count > 0)
                                {
                                    foreach (ProductionEntity item in productionEntity.BradavanSubstitute)
                                        RemoveToolingForProductionEntityOnWs(item, wsId, tolId);
                                    ProductionEntityDelete(this, new ProductionEntityDeleteEventArgs(productionEntity));
                                }

                            }
                            else
                                productionEntity.DisableProcessingTooling(wsId, tolId);

                        }
                        else
                        {
                            // Vérifier si on a plusieur wscut dans lequel le tooling est présent
                            for (int i = 0; i < bradavanWayQuantity.Count; i++)
                            {
                                // With several ways, every way except the last gets a new
                                // production entity for that way's quantity, while the last way
                                // keeps the original entity. For example, with 3 ways, ways 0 and
                                // 1 get new entities and way 2 stays on the original.
                                List<int> bradavanWscut = new List<int>();
                                if (i < bradavanWayQuantity.Count - 1)
                                {
                                    Processing_Row row = null;
                                    List<int> lstprodEntity = new List<int>();
                                    bool create = true;
                                    var newprodEntity = productionEntity.GetProductionEntityRowCut(bradavanWayQuantity[i].WsCutId, bradavanWayQuantity[i].Quantity, false, bradavanWayQuantity[i].Way);
                                    Processing_Row processingRowCreated = null;
                                    // For each id in the way's BradavanInt, InitProgress runs
                                    // first and then CreateProcess, which threads the returned
                                    // processing row into the next call.
                                    foreach (int item in bradavanWayQuantity[i].BradavanInt)
                                    {
                                        InitProgress(productionEntity, item, bradavanWayQuantity[i].Quantity, false, false, null, out bradavanWscut, ref processingRowCreated);
                                        row = newprodEntity.CreateProcess(row, item, bradavanWayQuantity[i].Quantity, bradavanWayQuantity[i].Way, lstprodEntity, i, mefId, out create, null, false, false);
                                    }
                                    // New entities look for a way row carrying the tool itself
                                    // (WSV_TOL = tolId) on their cut workstation.
                                    dwayValid.RowFilter = global::lm.iwe(1313423) + bradavanWayQuantity[i].Way + global::lm.iwe(1313425) + bradavanWayQuantity[i].WsCutId + " AND WSV_TOL = " + tolId;
                                    if (dwayValid.Count > 0)
                                        newprodEntity.DisableAndCreateProcess(bradavanWayQuantity[i], wsId, bradavanWayQuantity[i].WsCutId, tolId, dwayValid[0][global::lm.iwe(1313283)].ToInt32(0), dwayValid[0][global::lm.iwe(1313867)].ToInt32(0), mefId, processingRowEdited);
                                    else
                                        newprodEntity.DisableProcessingTooling(wsId, tolId);
                                }
                                else
                                {
                                    // The last way's branch filters on WSV_TOL different from
                                    // tolId, unlike the new-entity branch above, and it disables
                                    // the tooling before that lookup.
                                    productionEntity.ChangeWsCutOnRowAttached(bradavanWayQuantity[i].WsCutId);
                                    productionEntity.DisableProcessingTooling(wsId, tolId);
                                    dwayValid.RowFilter = global::lm.iwe(1313423) + bradavanWayQuantity[i].Way + global::lm.iwe(1313425) + bradavanWayQuantity[i].WsCutId + " AND WSV_TOL <> " + tolId;
                                    if (dwayValid.Count > 0)
                                        productionEntity.DisableAndCreateProcess(bradavanWayQuantity[i], wsId, bradavanWayQuantity[i].WsCutId, tolId, dwayValid[0][global::lm.iwe(1313283)].ToInt32(0), dwayValid[0][global::lm.iwe(1313867)].ToInt32(0), mefId, processingRowEdited);
                                    else
                                        productionEntity.DisableProcessingTooling(wsId, tolId);
                                }
                            }
                            return true;

                        }
                        return true;
                    }
                    else
                    {
                        // isjoin is true when the first ProcessingProdEntity row linked to the
                        // edited processing row names a different PDE_ID. In that case every way
                        // takes the disable path below.
                        bool isjoin = false;
                        DataRow[] rowSelected = processProductionData.ProcessingProdEntityTable.SelectDataRows(global::lm.iwe(1312813) + processingRowEdited.PCS_ID);
                        if (rowSelected.Length > 0)
                            isjoin = productionEntity.PDE_ID.ToInt32(0) != rowSelected[0]["PDE_ID"].ToInt32(0);
                        // Checks every way before changing anything, so a way missing on wsId
                        // returns false with nothing modified in this branch.
                        foreach (WayQuantity wayToCheck in bradavanWayQuantity)
                        {
                            dwayValid.RowFilter = global::lm.iwe(1313423) + wayToCheck.Way + global::lm.iwe(1313425) + wsId;
                            if (dwayValid.Count == 0)
                                return false;
                        }
                        foreach (WayQuantity wayQuantity in bradavanWayQuantity)
                        {

                            dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + global::lm.iwe(1313425) + wsId;
                            dwayValid.Sort = "USI_SORT";
                            // The pre-check above guarantees this filter is not empty. The
                            // USI_SORT order decides which row supplies wscutId.
                            wscutId = dwayValid[0][global::lm.iwe(1313283)].ToInt32(0);
                            dwayValid.RowFilter = global::lm.iwe(1313423) + wayQuantity.Way + global::lm.iwe(1316494) + wscutId + " AND WSV_TOL = " + tolId;
                            dwayValid.Sort = global::lm.iwe(1313283);
                            // DisableAndCreateProcess runs only for an entity that is not joined
                            // and has a way row carrying the tool on the chosen workstation.
                            if (!isjoin && dwayValid.Count > 0)
                            {

                                productionEntity.DisableAndCreateProcess(wayQuantity, wsId, dwayValid[0][global::lm.iwe(1312953)].ToInt32(0), tolId, dwayValid[0][global::lm.iwe(1313283)].ToInt32(0), dwayValid[0][global::lm.iwe(1313867)].ToInt32(0), mefId, processingRowEdited);
                            }
                            else
                            {
                                // Otherwise the tooling is disabled on wsId, and
                                // dwayNoLongerActive is given the way and the wscutId picked
                                // above.
                                productionEntity.DisableProcessingTooling(wsId, tolId);
                                dwayNoLongerActive(productionEntity, wayQuantity.Way, tolId, wscutId);
                            }
                        }
                    }
                    // Reached once every way on the non-cut path has been handled.
                    return true;
                }
            }

            // Reached when no processing row had the tool active, so true also covers "nothing to
            // remove".
            return true;
        }

        #region other Functions

        /// <summary>
        /// Hands the processing row to processProductionData.DeleteProcessing and adds no logic of
        /// its own.
        /// </summary>
        public void DeleteProcess(Processing_Row processingRow)
        {
            processProductionData.DeleteProcessing(processingRow);
        }

        #endregion
    }
}

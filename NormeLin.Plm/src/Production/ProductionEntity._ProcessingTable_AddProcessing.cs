/*
 * Private ProductionEntity helpers route production quantities through the processing, tooling and
 * way tables held in processProductionData and WayValidTable. _ProcessingTable_AddProcessing walks
 * processings workstation by workstation and recurses down the chain. At each processing it splits
 * WayQuantity entries by PCS_QTY, and it collects ways that go no further in a shared result list.
 * IsNoTreatmentByTool supplies its tooling test. _ProcessProductionData_CreateProcesses creates
 * processes along an entity's valid ways and may pass the last processing on to linked production
 * entities. The remaining two methods build time-calculation arguments for workstation processings
 * and test whether any remaining way id is valid for an entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Splits the ways in bradavanWayQty across the processings fed by workstation pst["WS_ID"],
        /// recursing down the chain. Ways that reach a workstation with no follow-on processing, or
        /// that no processing claims, end up in bradavanResult. bradavanWayQty is consumed: entries are
        /// removed or have their Quantity reduced.
        /// </summary>
        private void _ProcessingTable_AddProcessing(int qty, DataRow pst, List<WayQuantity> bradavanWayQty, List<WayQuantity> bradavanResult, bool checkBeforeProcess)
        {
            Processing_Row processing = null;

            // Picks the processings fed by pst's workstation. A null or empty selection sends
            // every way to bradavanResult through the else branch below.
            DataRow[] rows = processProductionData.ProcessingSrcTable.SelectDataRows($"PCS_WS_ID IN ({pst["WS_ID"].ToInt32()})");
            if (rows != null && rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    processing = null;
                    // With qty -1 and checkBeforeProcess false, any processing found by id is
                    // taken. Otherwise qty is compared with the processing's PDE_ID, and only a
                    // matching processing is used.
                    if (qty == -1 && !checkBeforeProcess)
                    {
                        processing = processProductionData.ProcessingTable.FindById(row["PCS_ID"].ToInt32());
                    }
                    else
                    {
                        Processing_Row prs = processProductionData.ProcessingTable.FindById(row["PCS_ID"].ToInt32());
                        if (prs != null && prs.PDE_ID.ToInt32() == qty)
                        {
                            processing = prs;
                        }
                    }

                    // For a row whose processing is missing or filtered out, every way still in
                    // bradavanWayQty is copied to bradavanResult. The IndexOf test keeps a way
                    // from being added twice when several rows fail in turn.
                    if (processing == null)
                    {
                        foreach (WayQuantity wayq in bradavanWayQty)
                        {
                            if (bradavanResult.IndexOf(wayq) < 0)
                            {
                                bradavanResult.Add(wayq);
                            }
                        }
                    }
                    else
                    {
                        // qtem is how much this processing can still take. It falls as ways are
                        // handed over and ends the loop at zero.
                        int qtem = processing.PCS_QTY.ToInt32();
                        List<WayQuantity> bradavan = new List<WayQuantity>();
                        // Hands out the processing's quantity in order. With ways of 5 and 4 and
                        // PCS_QTY 7, the first way goes whole (7-5=2 left), then 2 is split off
                        // the second, which stays in bradavanWayQty with 2.
                        while (qtem > 0 && bradavanWayQty.Count > 0)
                        {
                            // The clone is what moves on; the original stays in bradavanWayQty, so
                            // trimming its Quantity leaves the remainder for the next processing.
                            WayQuantity way = (WayQuantity)bradavanWayQty[0].Clone();
                            // A WsCutId of -1 is replaced by the processing's WS_ID only when
                            // IsNoTreatmentByTool is true. In every other case it stays -1 for
                            // later processings to set.
                            if (way.WsCutId == -1)
                            {
                                if (IsNoTreatmentByTool(row["PCS_ID"].ToInt32()))
                                {
                                    way.WsCutId = processProductionData.ProcessingTable.FindPrimaryKey(new object[] { row["PCS_ID"].ToInt32() }).WS_ID.ToInt32();
                                }
                            }
                            // Each recursion level adds one workstation to the path of the clone
                            // it hands on.
                            way.BradavanInt.Add(processing.WS_ID.ToInt32());
                            if (qtem >= way.Quantity)
                            {
                                qtem -= way.Quantity;
                                // The loop always reads index 0, so removing the whole way here is
                                // what moves it on to the next way.
                                bradavanWayQty.Remove(bradavanWayQty[0]);
                                bradavan.Add(way);
                            }
                            else
                            {
                                way.Quantity = qtem;
                                bradavan.Add(way);
                                // Only the remainder stays on the original, and setting qtem to 0
                                // ends the loop. Ways still left in bradavanWayQty are offered to
                                // the following rows of this selection.
                                bradavanWayQty[0].Quantity = bradavanWayQty[0].Quantity - qtem;
                                qtem = 0;
                            }
                        }
                        // The processing row becomes the next pst, so its WS_ID picks the next
                        // processings. Only the ways in bradavan go down this branch, and an empty
                        // bradavan adds nothing to the result.
                        _ProcessingTable_AddProcessing(qty, row, bradavan, bradavanResult, checkBeforeProcess);
                    }
                }
            }
            else
            {
                // No processing follows this workstation, so its ways stop here. Unlike the branch
                // above, ways are added without an IndexOf test.
                foreach (WayQuantity wayq in bradavanWayQty)
                {
                    bradavanResult.Add(wayq);
                }
            }
        }

        /// <summary>
        /// 检查当前工序是否要通过刀具做工序编码
        /// </summary>
        /// <param name="pcsId">工序ＩＤ</param>
        /// <returns>是否通刀具做工序编码</returns>
        private bool IsNoTreatmentByTool(int pcsId)
        {
            // Returns true at the first tooling row of the processing whose CAT_ID appears in
            // BradavanToolingCut. A processing with no tooling rows gives false.
            bool noTrait = false;

            DataRow[] rows = processProductionData.ProcessingToolingTable.SelectDataRows($"PCS_ID IN  ({pcsId})");
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    if (processProductionData.BradavanToolingCut.IndexOf(rows[i]["CAT_ID"].ToInt32()) >= 0)
                    {
                        noTrait = true;
                        break;
                    }
                }
            }
            return noTrait;
        }

        private void _ProcessProductionData_CreateProcesses(Processing_Row pcsRow, int qty, int prdEntUsage, List<int> bradavanWayIdRemain, int prdEntId, int wayId, int wayIdEnd, bool checkBeforeProcess)
        {
            bool cotUnt = false;
            // Selects the valid ways of entity prdEntId except wayId, ordered by WS_ID. From here
            // on wayId holds the last workstation id handled rather than a way id.
            DataRow[] roundWsConst = WayValidTable.SelectDataRows(string.Format("W_ID IN ({0}) AND WYV_ID_N != {1} ", prdEntId, wayId), "WS_ID");
            if (roundWsConst != null)
            {
                foreach (DataRow row in roundWsConst)
                {
                    // Reaching wayIdEnd stops the loop before that way, so wayIdEnd itself gets no
                    // process.
                    if (row["WYV_ID_N"].ToInt32() == wayIdEnd)
                    {
                        break;
                    }
                    // Because rows are ordered by WS_ID, repeated rows for one workstation are
                    // skipped after the first. With WS_ID 3, 3, 5, only the first 3 and the 5
                    // reach CreateProcess.
                    if (row["WS_ID"].ToInt32() == wayId)
                    {
                        continue;
                    }
                    wayId = row["WS_ID"].ToInt32();
                    // AttachProcessStorage runs only while storage management is on and no pcsRow
                    // exists yet. Its row is then passed into CreateProcess.
                    if (processProductionData.GestStorage && pcsRow == null)
                    {
                        pcsRow = this.AttachProcessStorage(row["WYV_ID_N"].ToInt32());
                    }
                    // pcsRow is chained: each CreateProcess call receives the row returned by the
                    // previous call and sets cotUnt.
                    pcsRow = CreateProcess(pcsRow, row["WYV_ID_N"].ToInt32(), qty, prdEntId, bradavanWayIdRemain, wayId, prdEntUsage, out cotUnt);
                    // The loop ends when cotUnt comes back true or StopProcess returns true for
                    // the remaining way ids.
                    if (cotUnt || StopProcess(bradavanWayIdRemain))
                    {
                        break;
                    }
                }
                // The subcontract step runs only when subcontracting is enabled, suppliers exist
                // and the first selected row's TYP_ID is not 1. When the last processing's
                // workstation has WS_CON 1, cotUnt is cleared, which blocks the hand-off below.
                if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
                {
                    if (roundWsConst.Length > 0 && roundWsConst[0]["TYP_ID"].ToInt32() != 1)
                    {
                        ProcessSubContractTooling(bradavanWayIdRemain, qty, prdEntUsage);
                        if (processProductionData.WsTable.FindPrimaryKey(new object[] { pcsRow.WS_ID.ToInt32() }).WS_CON.ToInt32() == 1)
                        {
                            cotUnt = false;
                        }
                    }
                }
                // Linked entities are handled only when cotUnt is set and the last processing has
                // a positive quantity.
                if (cotUnt && pcsRow.PCS_QTY.ToInt32() > 0)
                {
                    DataRow[] rows = processProductionData.ProcessingProdEntityTable.SelectDataRows(
                        $"PCS_ID IN ({pcsRow.PCS_ID})"
                    );
                    if (rows != null)
                    {
                        foreach (DataRow row in rows)
                        {
                            //gestion des nouvelles entities
                            Production_Entity_Row prdEntrw = processProductionData.ProductionEntityTable.FindPrimaryKey(new object[] { row["PDE_ID"] });
                            // Only entities flagged Check and linked with a POE_EXIST above 0
                            // receive the processing.
                            if (prdEntrw.Check && row["POE_EXIST"].ToInt32() > 0)
                            {
                                if (Param.NewProdMod)
                                {
                                    prdEntrw.ProductionEntity.SelectWayValidRowsForWs(pcsRow.WS_ID.ToString(), true);
                                }
                                // The entity quantity is PCS_QTY times POE_EXIST, for example 4 ×
                                // 3 = 12. When QtyUnit is set it is POE_EXIST alone, giving 3.
                                int qtePrdEnt = pcsRow.PCS_QTY.ToInt32() * row["POE_EXIST"].ToInt32();

                                if (pcsRow.QtyUnit)
                                {
                                    qtePrdEnt = row["POE_EXIST"].ToInt32();
                                }
                                // Each entity gets its own copy of the remaining way ids, so
                                // changes made by one call do not reach the next entity or the
                                // caller's list.
                                List<int> bradavanInt = new List<int>(bradavanWayIdRemain);
                                // checkBeforeProcess chooses between AddProcess with the entity's
                                // WsIdCut and CheckAndProcess.
                                if (!checkBeforeProcess)
                                {
                                    prdEntrw.ProductionEntity.AddProcess(pcsRow, qtePrdEnt, bradavanInt, prdEntrw.ProductionEntity.WsIdCut, -1, prdEntUsage);
                                }
                                else
                                {
                                    prdEntrw.ProductionEntity.CheckAndProcess(pcsRow, qtePrdEnt, bradavanInt, -1);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void _ProcessProductionData_ComputeProcProductionTime(Processing_Row processingRow, int cycleTime)
        {
            // Only a non-null processing of the Workstation type is timed. Any other row leaves
            // the times untouched.
            if (processingRow != null && processingRow.PCS_WS_TYP.ToInt32() == (int)ValvoNia.Base.Enums.ProcessingWsTyp.Workstation)
            {
                // cycleTime is passed as the Quantity. ComputeTimeGap is on only when the
                // workstation's CMP_TIME_GAP parameter equals 1.
                ProcessingTimeCalculationArgs args = new ProcessingTimeCalculationArgs()
                {
                    Quantity = cycleTime,
                    ProcessingRow = processingRow,
                    ProductionEntity = this,
                    WorkstationGap = processProductionData.WsTable.FindById(processingRow.WS_ID.ToInt32()).WS_GAP.ToDouble(),
                    ComputeTimeGap = processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(processingRow.WS_ID.ToInt32(), "CMP_TIME_GAP", NormeLin.Plm.WSPARAM.WsParamType.Numeric).ToInt32() == 1
                };
                CalculateTime(args);
            }
        }

        /// <summary>
        /// 检查剩下的工位列表中是否有有效工位
        /// </summary>
        /// <param name="prdEntId">实体ID</param>
        /// <param name="prdEntUsage">实体类型：内部或外部</param>
        /// <param name="bradavanWayIdRemain">剩下的工位列表</param>
        /// <returns>是否成功</returns>
        private bool VerifyValidWay(int prdEntId, int prdEntUsage, List<int> bradavanWayIdRemain)
        {
            bool ok = false;
            // Both prdEntId and prdEntUsage go into the W_ID list, so ways of either id count.
            DataRow[] rows = WayValidTable.SelectDataRows($"W_ID IN ({prdEntId},{prdEntUsage})");
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    // The result is true at the first selected way whose WYV_ID_N is still in
                    // bradavanWayIdRemain. A null or empty selection returns false.
                    ok = bradavanWayIdRemain.IndexOf(row["WYV_ID_N"].ToInt32()) >= 0;
                    if (ok)
                    {
                        break;
                    }
                }
            }
            return ok;
        }

        #endregion

    }
}

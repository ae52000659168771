/*
 * Holds three ProductionEntity routines that rework the processing graph kept in
 * processProductionData, where a ProcessingSrcTable link row names a step (PCS_ID), the step it
 * draws from (PCS_ID_SRC) and a quantity (PSS_QTY). CreateProcessingCompensation finds the step
 * before a way position and copies each downstream step on the source workstation together with
 * its tooling and links. It then builds a compensation step through CreateProcess, moves the links
 * of the copied steps onto it and deletes those steps. CreateNormalizationProcessing walks a
 * step's sources recursively and splits a WayQuantity into pieces in ChildWqty. CreateCorrectClone
 * then rebuilds that list through AdjustWayQuantities.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.WsTool;
using ZalneBex.Enums;
using NormeLin.Base.Tooling;
using Jalvavel.Processes.Base;
using NormeLin.Plm.OptimizeCuttingView;
using System.Xml.Linq;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
        // Functions to create processing of compensation
        void CreateProcessingCompensation(int wsIdFrom, int wayPos, WayQuantity wayQty, int WayNum, int wsCutId, Processing_Row precProcessRow, List<int> bradavanCompensation)
        {
            // With no preceding step given, one is looked up from the way positions before WayNum.
            // The loop decrements first, so WayNum itself is never checked: for WayNum 3 it tries
            // positions 2, 1, 0 and finally -1.
            if (precProcessRow == null)
            {
                // search the first operation after cut
                int i = WayNum;
                while (i >= 0)
                {
                    i--;
                    // Only the first valid-way row at each position is used. Its workstation must
                    // already have a processing row for this PDE, or the search moves one position
                    // further back.
                    var vWayValidRows = WayValidTable.SelectDataRows(string.Format("WAY = '{0}' and WAY_POS = {1}", wayQty.Way, i));
                    if (vWayValidRows != null && vWayValidRows.Length > 0)
                    {
                        // The PDE_ID here comes from productionEntityRow, while later tests
                        // compare against the PDE_ID member.
                        var vProcessingRows = processProductionData.ProcessingTable.SelectDataRows(string.Format("PDE_ID = {0} and WS_ID = {1}", productionEntityRow.PDE_ID, vWayValidRows[0][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)));
                        if (vProcessingRows != null && vProcessingRows.Length > 0)
                        {
                            precProcessRow = processProductionData.ProcessingTable.FindPrimaryKey(vProcessingRows[0][Processing_Table.cPCS_ID].ToInt32(0));
                            break;
                        }
                    }
                }
            }

            List<Production.Processing_Row> bradavanProcessingFromCut = new List<Production.Processing_Row>(); // 20110406 for status

            // Holds the values that must not be passed to CreateProcess as workstations. It starts
            // with wayPos and is later extended with the children of the steps that get replaced.
            List<int> _bradavanCompensationWork = new List<int>();

            _bradavanCompensationWork.Add(wayPos);

            if (precProcessRow != null)
            {
                // On recherche les compensation à rajouter en fonction des WS_ID_FROM des gammes des ST présent avant le poste
                // on les ajoute dans la liste
                DataRow[] _wayValidRows = precProcessRow.DataRow.GetChildRows(Processing_Table.Relations.PCS_ID_PARENT);
                if (_wayValidRows != null)
                {
                    for (int i = 0; i < _wayValidRows.Length; i++)
                    {
                        // Each child link of the preceding step names, in PCS_ID, a step that
                        // draws from it; that step is loaded here by primary key.
                        Processing_Row precProcessDown = processProductionData.ProcessingTable.FindPrimaryKey(_wayValidRows[i][Processing_Table.cPCS_ID].ToInt32(0));
                        if (precProcessDown != null)
                        {
                            // Only downstream steps on the source workstation are taken. They must
                            // belong to this PDE unless this way position is listed in
                            // BradavanToolingCut, in which case steps of other PDEs are taken too.
                            if (precProcessDown.WS_ID.ToInt32(0) == wsIdFrom
                                && (precProcessDown.PDE_ID.ToInt32(0) == PDE_ID.ToInt32(0) || processProductionData.BradavanToolingCut.IndexOf(wayPos) >= 0))
                            {
                                // Every matching downstream step is listed for deletion later,
                                // even when it has no link to copy from below.
                                bradavanProcessingFromCut.Add(precProcessDown); // 20110406 for status

                                // These are the links by which the downstream step draws directly
                                // from the preceding step. If there are none, the step is still
                                // deleted later but no copy is made.
                                DataRow[] vToolingRows = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format("PCS_ID = {0} and PCS_ID_SRC = {1}", precProcessDown.PCS_ID, precProcessRow.PCS_ID));

                                if (vToolingRows != null && vToolingRows.Length > 0)
                                {
                                    // On copie le processing
                                    Production.Processing_Row vNewProcessingRow = new Production.Processing_Row(processProductionData.ProcessingTable.GetTable(), precProcessDown);
                                    // The copy is built from the downstream step's row and added
                                    // before its tooling rows, which reference it through
                                    // vNewProcessingRow.
                                    processProductionData.ProcessingTable.NewRow(vNewProcessingRow);

                                    // On copie les outillages
                                    DataRow[] vProcessingToolingRows = processProductionData.ProcessingToolingTable.SelectDataRows(string.Format("PCS_ID = {0}", precProcessDown.PCS_ID));
                                    // Every tooling row of the original step is copied onto the
                                    // new step, one to one.
                                    for (int t = 0; t < vProcessingToolingRows.Length; t++)
                                    {
                                        DataRow vToolingRow = vProcessingToolingRows[t];
                                        Processing_Tooling_Row vNewToolingRow = new Processing_Tooling_Row(processProductionData.ProcessingToolingTable.GetTable(), vNewProcessingRow, vToolingRow.ToSpRow<Processing_Tooling_Row>());
                                        processProductionData.ProcessingToolingTable.NewRow(vNewToolingRow);
                                    }

                                    int vSumChildPcsQty = 0;
                                    // The loop adds up the quantities the original took from the
                                    // preceding step and repoints each of those links to the copy.
                                    // The copy thereby takes over that supply, and its PCS_QTY
                                    // becomes the total.
                                    for (int j = vToolingRows.Length - 1; j >= 0; j--)
                                    {
                                        vSumChildPcsQty += vToolingRows[j][Processing_Src_Table.cPSS_QTY].ToInt32(0);
                                        vToolingRows[j][Processing_Src_Table.cPCS_ID] = vNewProcessingRow.PCS_ID;
                                    }
                                    vNewProcessingRow.PCS_QTY = vSumChildPcsQty;

                                    // On deadapte les matieres en entrée
                                    DataRow[] vProcessingRows = precProcessDown.DataRow.GetChildRows(Processing_Table.Relations.PCS_ID_PARENT);
                                    // vQuantityTmp is how much of the original's outgoing links
                                    // still has to move to the copy, starting from the quantity it
                                    // now receives.
                                    int vQuantityTmp = vSumChildPcsQty;
                                    if (vProcessingRows != null)
                                    {
                                        for (int k = vProcessingRows.Length - 1; k >= 0; k--)
                                        {
                                            System.Data.DataRow vParentProcessingRow = vProcessingRows[k];
                                            // Consumer links are taken from the last one back. A
                                            // link that fits wholly is recreated on the copy and
                                            // removed from the original. For example, with 5 to
                                            // move and links of 3 then 4 (last), the 4 moves whole
                                            // and leaves 1.
                                            if (vParentProcessingRow[Processing_Src_Table.cPSS_QTY].ToInt32(0) <= vQuantityTmp)
                                            {
                                                Processing_Src_Row processingSrcParentRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                                                processingSrcParentRow.PCS_ID = vParentProcessingRow[Processing_Src_Table.cPCS_ID];
                                                processingSrcParentRow.PCS_ID_SRC = vNewProcessingRow.PCS_ID;
                                                processingSrcParentRow.PSS_QTY = vParentProcessingRow[Processing_Src_Table.cPSS_QTY];
                                                processProductionData.ProcessingSrcTable.NewRow(processingSrcParentRow);
                                                // on décrémente la qty
                                                vQuantityTmp -= vParentProcessingRow[Processing_Src_Table.cPSS_QTY].ToInt32(0);
                                                // on supprime la ligne
                                                processProductionData.ProcessingSrcTable.Remove(vParentProcessingRow.ToSpRow<Processing_Src_Row>());
                                            }
                                            else
                                            {
                                                // A link larger than what is left is split. In the
                                                // example, the link of 3 keeps 2 on the original and
                                                // a new link of 1 is made on the copy.
                                                vParentProcessingRow[Processing_Src_Table.cPSS_QTY] = vParentProcessingRow[Processing_Src_Table.cPSS_QTY].ToInt32(0) - vQuantityTmp;
                                                NormeLin.Plm.Production.Processing_Src_Row processingSrcParentRow = new NormeLin.Plm.Production.Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                                                processingSrcParentRow.PCS_ID = vParentProcessingRow[Processing_Src_Table.cPCS_ID];
                                                processingSrcParentRow.PCS_ID_SRC = vNewProcessingRow.PCS_ID;
                                                processingSrcParentRow.PSS_QTY = vQuantityTmp;
                                                processProductionData.ProcessingSrcTable.NewRow(processingSrcParentRow);
                                                vQuantityTmp = 0;
                                            }
                                            // Once the copy's quantity is fully passed on, the
                                            // remaining consumer links stay with the original.
                                            if (vQuantityTmp == 0) { break; }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // on récupère les liste des workation compensable qui sont dans la liste des destruction
            foreach (Processing_Row _processingRows in bradavanProcessingFromCut)
            {
                // The WS_ID of each row reached through PCS_ID_CHILD is added once to the excluded
                // list, using the valid-way column name.
                DataRow[] vChildRows = _processingRows.DataRow.GetChildRows(Processing_Table.Relations.PCS_ID_CHILD);
                for (int i = 0; i < vChildRows.Length; i++)
                {
                    // search child
                    if (_bradavanCompensationWork.IndexOf(vChildRows[i][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)) < 0)
                    {
                        _bradavanCompensationWork.Add(vChildRows[i][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0));
                    }
                }
            }

            List<int> bradavan = new List<int>();
            // The candidate workstations for the compensation are those valid at WayNum for this
            // way. Any value in the excluded list is dropped, and duplicates are skipped.
            DataRow[] vWayValidCompRows = WayValidTable.SelectDataRows(string.Format("WAY = '{0}' and WAY_POS = {1}", wayQty.Way, WayNum)); // 20101004 pour les WS ponctuel
            if (vWayValidCompRows != null)
            {
                for (int i = 0; i < vWayValidCompRows.Length; i++)
                {
                    if (_bradavanCompensationWork.IndexOf(vWayValidCompRows[i][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)) < 0)
                    {
                        if (bradavan.IndexOf(vWayValidCompRows[i][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)) == -1)
                        {
                            bradavan.Add(vWayValidCompRows[i][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0));
                        }
                    }
                }
            }

            // In pre-assembly mode, workstations come from the tooling of this PDE's processing on
            // each way in BradavanInt. Only the first processing row per way is read.
            if (Param.bPreAssemblage)
            {
                // on ajoute les workation sui sont configurés sur les assemblage que l'on démanteles
                for (int i = 0; i < wayQty.BradavanInt.Count; i++)
                {

                    DataRow[] vProcessingToolRows = processProductionData.ProcessingTable.SelectDataRows("PDE_ID = " + PDE_ID + " and Way_ID=" + wayQty.BradavanInt[i].ToString());

                    if (vProcessingToolRows.Length > 0)
                    {
                        DataRow[] Tooling_Rows = processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + vProcessingToolRows[0][Processing_Table.cPCS_ID]);
                        for (int k = 0; k < Tooling_Rows.Length; k++)
                        {
                            // Only tooling rows with WST_TYP 1 are used, and the same exclusion
                            // and duplicate checks as above apply.
                            if (Tooling_Rows[k][Processing_Tooling_Table.cWST_TYP].ToInt32(0) == 1 && _bradavanCompensationWork.IndexOf(Tooling_Rows[k][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)) < 0)
                            {
                                if (bradavan.IndexOf(Tooling_Rows[k][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0)) == -1)
                                {
                                    bradavan.Add(Tooling_Rows[k][Grp_Ws_Way.WayValid_Table.cWS_ID].ToInt32(0));
                                }
                            }
                        }
                    }
                }
            }
            bool bIsLastProcessing = false;
            // CreateProcess builds the compensation step from the preceding step and the collected
            // workstations. It also reports through bIsLastProcessing whether that step is the
            // last one, which decides the re-linking at the end.
            Processing_Row newCompensationProcessingRow = CreateProcess(precProcessRow, wsIdFrom, wayQty.Quantity, wayQty.Way, bradavan, WayNum, wsCutId, out bIsLastProcessing);

            // The new ID is recorded in the caller's list so that the final re-linking loop skips
            // the compensation step itself.
            bradavanCompensation.Add(newCompensationProcessingRow.PCS_ID.ToInt32(0));

            if (bradavanProcessingFromCut.Count > 0)
            {
                foreach (Processing_Row processingRow in bradavanProcessingFromCut)
                {
                    // Every consumer of a step being replaced is moved onto the compensation step,
                    // working from the last link back.
                    DataRow[] vChildRows = processingRow.DataRow.GetChildRows(Processing_Table.Relations.PCS_ID_PARENT);
                    if (vChildRows != null)
                    {
                        for (int j = vChildRows.Length - 1; j >= 0; j--)
                        {
                            // If the consumer already draws from the compensation step, the
                            // quantities are merged into that link, so no consumer ends up with
                            // two links to it.
                            Processing_Src_Row[] vFindRows = processProductionData.ProcessingSrcTable.Select(Processing_Src_Table.cPCS_ID + " = " + vChildRows[j][Processing_Table.cPCS_ID] + " AND " + Processing_Src_Table.cPCS_ID_SRC + " = " + newCompensationProcessingRow.PCS_ID);
                            if (vFindRows.Length > 0)
                            {
                                vFindRows[0][Processing_Src_Table.cPSS_QTY] = vFindRows[0][Processing_Src_Table.cPSS_QTY].ToInt32(0) + vChildRows[j][Processing_Src_Table.cPSS_QTY].ToInt32(0);
                            }
                            else
                            {
                                // Otherwise the existing link is repointed, keeping its quantity.
                                vChildRows[j][Processing_Src_Table.cPCS_ID_SRC] = newCompensationProcessingRow.PCS_ID;
                            }
                        }
                    }
                    // The step is deleted only after all its consumer links have been moved.
                    processProductionData.DeleteProcessing(processingRow);
                }
            }

            // on raccroche les derniers processing du PDE sur le compensateur
            if (precProcessRow != null)
            {
                // The compensation step is placed between the preceding step and its consumers by
                // repointing their links, again from the last one back.
                var processingSrcRows = precProcessRow.DataRow.GetChildRows(Processing_Table.Relations.PCS_ID_PARENT);
                if (processingSrcRows != null)
                {
                    for (int i = processingSrcRows.Length - 1; i >= 0; i--)
                    {
                        System.Data.DataRow processingSrcRow = processingSrcRows[i];
                        Processing_Row processRow = processProductionData.ProcessingTable.FindPrimaryKey(processingSrcRow[Processing_Src_Table.cPCS_ID].ToInt32(0));
                        if (processRow != null)
                        {
                            // Steps whose IDs are in bradavanCompensation are left alone. The
                            // compensation steps, including the one just made, stay linked to the
                            // preceding step and do not become their own source.
                            if (bradavanCompensation.IndexOf(processingSrcRow[Processing_Src_Table.cPCS_ID].ToInt32(0)) < 0)
                            {
                                // Consumers of other PDEs are moved only when CreateProcess
                                // reported the last processing. Otherwise only this PDE's
                                // consumers are moved.
                                if (bIsLastProcessing || processRow.PDE_ID.ToInt32(0) == PDE_ID.ToInt32(0))
                                {
                                    processingSrcRow[Processing_Src_Table.cPCS_ID_SRC] = newCompensationProcessingRow.PCS_ID;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Functions to create NomalisationProcessing
        //-----------------------------
        void CreateNormalizationProcessing(int pdeId, System.Data.DataRow vWayValidRow, WayQuantity wayQty, List<WayQuantity> ChildWqty, bool isOriginalCase)
        {
            // qty is what is still to be shared out among the sources of the step named by the
            // row's WS_ID_FROM value, which is used here as a processing ID.
            int qty = wayQty.Quantity;
            // isType1 decides, further down, how a source that is not a step of pdeId is treated.
            bool isType1 = processProductionData.ProcessingTable.FindById(vWayValidRow[Grp_Ws_Way.WayValid_Table.WS_ID_FROM].ToInt32()).PCS_TYP.ToInt32(0) == 1;
            Processing_Row _fromProcessingRow = processProductionData.ProcessingTable.FindById(vWayValidRow[Grp_Ws_Way.WayValid_Table.WS_ID_FROM].ToInt32().ToInt32(0));

            DataRow[] vProcessingSrcRows = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format("PCS_ID = {0}", vWayValidRow[Grp_Ws_Way.WayValid_Table.WS_ID_FROM].ToInt32()));
            // A step with no sources is a leaf, and the whole WayQuantity is returned unchanged as
            // one piece.
            if (vProcessingSrcRows.Length == 0)
            {
                ChildWqty.Add(wayQty);
                return;
            }

            // on réarrange la nouvelle composition en arrière plan
            for (int i = 0; i < vProcessingSrcRows.Length; i++)
            {
                // Sources are used in table order until the quantity runs out, so later sources
                // may get nothing.
                if (qty == 0)
                {
                    break;
                }
                // The source step is found by ID. A missing step or one of another PDE takes the
                // else branch.
                Processing_Row childProcessRow = processProductionData.ProcessingTable.FindById(vProcessingSrcRows[i][Processing_Table.cPCS_ID_SRC].ToInt32(0));
                if (childProcessRow != null && childProcessRow.PDE_ID.ToInt32(0) == pdeId)
                {
                    WayQuantity vWQty = (WayQuantity)wayQty.Clone();
                    vWQty.Quantity = qty;
                    // The child's share is capped at the child's own PCS_QTY. The recursion then
                    // goes upstream, with the child's workstation added at the front of BradavanInt, so
                    // the list ends up ordered from most upstream to downstream.
                    if (childProcessRow.PCS_QTY.ToInt32(0) < vWQty.Quantity)
                    {
                        vWQty.Quantity = childProcessRow.PCS_QTY.ToInt32(0);
                    }

                    // Only the first tooling workstation met on the way upstream is recorded as
                    // the cut workstation, because a value already set is kept.
                    if (vWQty.WsCutId == -1 && IsWsTool(childProcessRow.PCS_ID.ToInt32(0)))
                    {
                        vWQty.WsCutId = childProcessRow.WS_ID.ToInt32(0);
                    }

                    vWQty.BradavanInt.Insert(0, childProcessRow.WS_ID.ToInt32(0));
                    // Worked example: for qty 10, a first source with PCS_QTY 6 takes 6 and leaves
                    // 4. A second source with PCS_QTY 8 is then capped at 4, and the loop ends at
                    // 0.
                    qty -= vWQty.Quantity;
                    // The recursion follows the source's own row with the reduced piece, and it
                    // adds pieces to ChildWqty only when it reaches a leaf or a stop case.
                    CreateNormalizationProcessing(pdeId, childProcessRow.DataRow, vWQty, ChildWqty, isOriginalCase);
                }
                else
                {
                    // When the step is not of type 1, every path in this branch either continues
                    // to the next source or returns. The BradavanInt check below is therefore
                    // reached only for type 1.
                    if (!isType1)
                    {
                        if (isOriginalCase)
                        {
                            // In the original case, a foreign source takes part only if it has a
                            // processing-entity row for pdeId. Otherwise the whole WayQuantity is
                            // added as one piece and the walk stops.
                            if (processProductionData.ProcessingProdEntityTable.FindDataRow(vProcessingSrcRows[i][Processing_Table.cPCS_ID_SRC].ToInt32(0), pdeId) != null)
                            {
                                if (processProductionData.ProcessingTable.GetTable().Rows.Find(vProcessingSrcRows[i][Processing_Table.cPCS_ID_SRC]) != null
                                    && vProcessingSrcRows[i][Processing_Src_Table.cPSS_QTY].ToInt32(0) >= 0)
                                {
                                    WayQuantity vWQty = (WayQuantity)wayQty.Clone();
                                    // A link quantity of 0, or one not below qty, means the piece
                                    // takes all that is left. With qty 10, a link of 4 gives a
                                    // piece of 4, while a link of 0 or 15 gives 10.
                                    if (vProcessingSrcRows[i][Processing_Src_Table.cPSS_QTY].ToInt32(0) > 0 && vProcessingSrcRows[i][Processing_Src_Table.cPSS_QTY].ToInt32(0) < qty)
                                    {
                                        vWQty.Quantity = vProcessingSrcRows[i][Processing_Src_Table.cPSS_QTY].ToInt32(0);
                                    }
                                    else
                                    {
                                        vWQty.Quantity = qty;
                                    }
                                    qty -= vWQty.Quantity;
                                    ChildWqty.Add(vWQty);
                                    vWQty.PcsIdSrc = vProcessingSrcRows[i][Processing_Table.cPCS_ID_SRC].ToInt32(0);
                                }
                                // The loop moves on even when the existence or non-negative
                                // quantity checks failed, and in that case it adds no piece and
                                // keeps qty.
                                continue;
                            }

                            ChildWqty.Add(wayQty);
                            return;
                        }
                        else
                        {
                            ChildWqty.Add(wayQty);
                            return;
                        }
                    }
                    else
                    {
                        // For type 1, a piece may be added only when the from step is in mode 2,
                        // the source is in mode 1 and exactly one workstation is recorded so far.
                        if (_fromProcessingRow != null && childProcessRow != null
                            && _fromProcessingRow.ContainProperty(ConstValue.cPCSMode) && childProcessRow.ContainProperty(ConstValue.cPCSMode)
                            && _fromProcessingRow[ConstValue.cPCSMode].ToInt32(0) == 2 && childProcessRow[ConstValue.cPCSMode].ToInt32(0) == 1 && wayQty.BradavanInt.Count == 1)
                        {
                            Production_Entity_Row productionEntityRow = this.processProductionData.ProductionEntityTable.FirstOrDefault(pde => pde.PDE_ID == _fromProcessingRow.PDE_ID);
                            if (productionEntityRow != null)
                            {
                                // The break stops only this foreach, so at most one copy of wayQty
                                // is added for each source examined here. The loop over sources
                                // then goes on.
                                foreach (WsTool_Row wsTool in processProductionData.WstoolTable.Where(w => w.PDE_ID == this.PDE_ID))
                                {
                                    if (processProductionData.ToolingTable.Any(t => t.WST_ID == wsTool.WST_ID))
                                    {
                                        // The sub-assembly test depends on the from step's PDE and
                                        // not on the current tool, so it gives the same answer for
                                        // every tool that has tooling.
                                        if (this.processProductionData.SubAssemblyTable.FirstOrDefault(sa => sa.WST_ANA_ID2 == productionEntityRow.WST_ID) != null)
                                        {
                                            ChildWqty.Add(wayQty);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Once more than one workstation is recorded, a foreign source ends the walk,
                    // and the whole remaining WayQuantity, not only qty, is added.
                    if (wayQty.BradavanInt.Count > 1)
                    {
                        ChildWqty.Add(wayQty);
                        return;
                    }
                }
            }
        }

        void CreateCorrectClone(int wsToId, System.Data.DataRow vWayValidRows, List<WayQuantity> ChildWqty, bool isOriginal_case)
        {
            // ChildWqty is both input and output, so its items are first copied into a separate
            // list.
            List<WayQuantity> originalChildWqty = new List<WayQuantity>();
            foreach (WayQuantity wqty in ChildWqty)
            {
                originalChildWqty.Add(wqty);
            }
            // The caller's list is emptied and refilled by AdjustWayQuantities from the snapshot.
            // Holders of the same list reference therefore see the adjusted pieces.
            ChildWqty.Clear();
            // on adapte maintenant les WQTY
            AdjustWayQuantities(wsToId, vWayValidRows, originalChildWqty, ChildWqty, isOriginal_case);
        }
    }
}

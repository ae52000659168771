/*
 * Decides which production entities may be sent to a destination workstation, and handles dragging
 * work onto and from workstations on the production form. CheckWsCanReceiveEntityUser puts each
 * entity through a chain of checks, any of which can set a rejection message, then logs and lists
 * the rejected entities and asks the user what to do. dgvPart_DragOver picks the drop effect from
 * the kind of data being dragged. form_InnerControlDragStart starts a drag whose data is the
 * Workstation itself, which is the case the last branch of DragOver detects. Both drag handlers
 * act only while currentMefId is positive and, on the main layout, read siteRight for site
 * workstations.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.LayoutGamme;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Handling;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Pni;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region function privée


        /// <summary>
        /// Returns the entities that failed a check, not those that passed: an entity is added to
        /// bradavanPeCanMove only when its message ends up non-empty. WsCutId -1 means no cut
        /// workstation is involved. pChangeProcessing skips the handling check, the way checks and
        /// the final production check. If any entity fails, a dialog lists them, and answering No
        /// returns a copy of the whole input list instead.
        /// </summary>
        private List<ProductionEntity> CheckWsCanReceiveEntityUser(List<ProductionEntity> pBradavanPe, int pWsDestId, int WsCutId, bool pChangeProcessing = false)
        {
            string sTitle = string.Empty;
            SP_Message_Image image;
            MessageBoxButtons button;
            List<ProductionEntity> bradavanPeCanMove = new List<ProductionEntity>();
            // Collects one line per rejected entity, and its length decides whether the dialog is
            // shown at all.
            StringBuilder strB = new StringBuilder();

            foreach (ProductionEntity pe in pBradavanPe)
            {
                // Set only for parts whose attached Nestdet row has NESTING_MODE Assembly; it
                // enables the last check inside the way loop.
                bool IsForAssembly = false;
                if (pe is ProductionEntity_Part)
                {
                    if (pe.RowAttached != null)
                    {
                        if (((Nestdet_Row)pe.RowAttached)[Nestdet_Row.NESTING_MODE].ToEnumType<NestingType>() == NestingType.Assembly)
                        {
                            IsForAssembly = true;
                        }
                    }
                }

                // Holds this entity's rejection message, where empty means it is still acceptable.
                // Most later checks run only while it is empty, but the handling check and the
                // source check can replace an earlier message.
                string strMessAssembly = string.Empty;
                if (pe is ProductionEntity_Bar)
                {
                    if (strMessAssembly == string.Empty)
                    {
                        NestBar_Row barRow = pe.RowAttached as NestBar_Row;
                        if (barRow != null)
                        {
                            // A bar is rejected here only when its BAR_GUID prints as empty text
                            // and its nesting mode is Assembly.
                            if (string.IsNullOrEmpty(barRow.BAR_GUID.ToString()))
                            {
                                if ((barRow[Nestdet_Row.NESTING_MODE].ToEnumType<NestingType>() == NestingType.Assembly))
                                {
                                    strMessAssembly = Traduction.TradWord("An Assembly cannot be treated") + " : " + Traduction.TradWord("Cannot be treated on bar");
                                }
                            }
                        }
                    }
                }

                // When the processing is being changed, this check is skipped. Otherwise the item
                // is rejected as soon as one of its processing rows has a matching row in handlingTable.
                if (!pChangeProcessing)
                {
                    if (handlingTable != null && handlingTable.Count > 0)
                    {
                        // This entity's ProcessingTable rows are matched by PCS_ID against
                        // handlingTable. The first match sets the message and ends the scan, and
                        // it runs even when the bar check above has already set a message.
                        DataRow[] dtRowProcessing = processProductionManager.ProcessProductionData.ProcessingTable.SelectDataRows($"{Processing_Row.NameTable.PDE_ID}={pe.PDE_ID.ToInt32(0)}");
                        foreach (DataRow element in dtRowProcessing)
                        {
                            Handling_Row handlingRow = handlingTable.SelectFirst($"{Handling_Cols.PCS_ID}={element[Processing_Cols.PCS_ID].ToInt32(0)}");
                            if (handlingRow != null)
                            {
                                strMessAssembly = Traduction.TradWord("An Assembly cannot be treated") + " : " + Traduction.TradWord("Its cut has not been sent");
                                break;
                            }
                        }
                    }
                }

                if (strMessAssembly == string.Empty)
                {
                    // The ways to check depend on the mode. Changing processing uses an empty
                    // list, so the loop below does nothing. A cut workstation uses the ways that
                    // start from it. Otherwise the entity's current way is used.
                    List<WayQuantity> bradavanTempWay;
                    if (pChangeProcessing)
                    {
                        bradavanTempWay = new List<WayQuantity>();
                    }
                    else if (WsCutId != -1)
                    {
                        DataTable dtWaySrc = pe.GetDataTableOnWsIdSrc(WsCutId);
                        bradavanTempWay = pe.GetWayToWs(dtWaySrc, WsCutId, true, false, false);
                    }
                    else
                    {
                        bradavanTempWay = pe.GetActuallyWay();
                    }

                    foreach (WayQuantity row in bradavanTempWay)
                    {
                        // Collects the workstation ids of the way that come before the first
                        // occurrence of WsCutId. For BradavanInt [3, 5, 7] and WsCutId 5 the set
                        // is {3}, because isValid stays false after 5.
                        HashSet<int> hashWsId = new HashSet<int>();
                        bool isValid = true;
                        foreach (int wsId in row.BradavanInt)
                        {
                            if (wsId == WsCutId)
                                isValid = false;

                            if (isValid)
                                hashWsId.Add(wsId);
                        }

                        //Check source validity
                        if (row.PcsIdSrc != null)
                        {
                            // Not guarded by an empty message, so it runs for every way row. The
                            // loop keeps going after a message is set.
                            if (!pe.SourceCompatibleWithDest(row.PcsIdSrc.ToInt32(0), pWsDestId))
                                strMessAssembly = Traduction.TradWord("An Assembly cannot be treated") + " : " + Traduction.TradWord("Invalid workstation dependency");
                        }

                        if (strMessAssembly == string.Empty && WsCutId != -1)
                        {
                            // For a bar on the same cut workstation, the entity is rejected when
                            // ProducedPe reports production on the workstations gathered before
                            // the cut.
                            if (WsCutId == row.WsCutId && pe is ProductionEntity_Bar)
                            {
                                if (processProductionManager.ProducedPe(pe, hashWsId))
                                {
                                    strMessAssembly = Traduction.TradWord("An Assembly cannot be treated if the previous production have not be done.");
                                }
                            }
                            else
                            {
                                // In every other case, the entity's processings at the cut
                                // workstation and all processings that follow them are gathered,
                                // and ProducedProcessing is asked about the whole set.
                                HashSet<int> hashAlreadyDone = new HashSet<int>();
                                foreach (int prcId in processProductionManager.GetProcessing(pe.PDE_ID.ToInt32(0), WsCutId))
                                {
                                    if (!hashAlreadyDone.Contains(prcId))
                                        hashAlreadyDone.Add(prcId);

                                    HashSet<int> hashTemp = processProductionManager.GetAllNextProcessingId(prcId);
                                    hashAlreadyDone.UnionWith(hashTemp);
                                }

                                if (processProductionManager.ProducedProcessing(hashAlreadyDone, new HashSet<int>()))
                                {
                                    strMessAssembly = Traduction.TradWord("An Assembly cannot be treated if the previous production have not be done.");
                                }
                            }
                        }

                        if (strMessAssembly == string.Empty && row.PcsIdSrc == null)
                        {
                            // A way with no source processing must start at a workstation where
                            // this entity has a processing row, matched on PDE_ID and the way's
                            // first WS_ID.
                            if (processProductionManager.ProcessProductionData.ProcessingTable.SelectDataRows($"{Processing_Row.NameTable.PDE_ID}={pe.PDE_ID.ToInt32(0)} AND {Ws_Cols.WS_ID}={row.BradavanInt[0].ToInt32(0)}").Length == 0)
                            {
                                strMessAssembly = Traduction.TradWord("An Assembly cannot be treated") + " : " + Traduction.TradWord("Invalid workstation dependency");
                            }
                        }

                        if (strMessAssembly == string.Empty && IsForAssembly)
                        {
                            if (row.WsCutId > 0)
                            {
                                // Quotes are doubled so that a PDE_KEY_1 containing an apostrophe
                                // still forms a valid DataTable filter literal.
                                if (processProductionManager.ProcessProductionData.NestItemTable.Select($"{NestItem_Row.BAR_GUID_NAME}='{string.Concat(pe.PDE_KEY_1).Replace("'", "''")}'").Length > 0)
                                {
                                    int wsCutTempo = row.WsCutId;
                                    // With cut workstation 12 and destination 40, the filter
                                    // passed to SelectWayValidRowsForWs is "12 & 40".
                                    string strFilter = wsCutTempo + " & " + pWsDestId;
                                    // The entity is rejected when the destination sits at any
                                    // position after the first in BradavanWsCutting, or when no
                                    // valid way row links the cut workstation to the destination.
                                    if (processProductionManager.ProcessProductionData.BradavanWsCutting.IndexOf(pWsDestId) > 0 || pe.SelectWayValidRowsForWs(strFilter, false).Length == 0)
                                    {
                                        strMessAssembly = Traduction.TradWord("An Assembly cannot be treated") + " : " + Traduction.TradWord("Invalid source");
                                    }
                                }
                            }

                        }
                    }
                }

                if (strMessAssembly == string.Empty)
                {
                    // In the new production mode a refusal is checked again with the mode off, and
                    // the second answer replaces the first. So the entity is rejected only if both
                    // calls refuse it.
                    strMessAssembly = pe.CanMoveToWs(pWsDestId, Param.NewProdMod);
                    if (strMessAssembly != string.Empty)
                    {
                        if (Param.NewProdMod)
                        {
                            strMessAssembly = pe.CanMoveToWs(pWsDestId, false);
                        }
                    }
                }

                // Without a cut workstation, an entity that ProducedPe reports as already produced
                // is refused. A null message from CanMoveToWs also skips this check, because null
                // is not equal to string.Empty.
                if (strMessAssembly == string.Empty && WsCutId == -1)
                {
                    if (!pChangeProcessing)
                    {
                        if (processProductionManager.ProducedPe(pe, new HashSet<int>()))
                        {
                            strMessAssembly = Traduction.TradWord("An Assembly cannot be treated if the previous production have not be done.");
                        }
                    }

                }

                if (strMessAssembly != string.Empty)
                {
                    // A null result from CanMoveToWs is treated as no rejection, so that entity is
                    // neither logged nor listed.
                    if (strMessAssembly != null)
                    {
                        Log.WriteLog(LogEventType.Warning, "Cannot send production entity " + pe.PDE_ID + " : " + strMessAssembly, "", "");

                        strB.AppendLine($"{Traduction.TradWord(pe.DisplayType)} : {pe.DisplayName} : {strMessAssembly}");

                        bradavanPeCanMove.Add(pe);
                    }
                }
            }

            if (strB.Length > 0)
            {
                image = SP_Message_Image.Question;
                sTitle = Traduction.TradWord("Some elements cannot be sent to operations");
                button = MessageBoxButtons.YesNo;
                // When every entity is rejected, only OK is offered. The answer can then never be
                // No, so the list of rejected entities is returned as it is.
                if (bradavanPeCanMove.Count == pBradavanPe.Count)
                {
                    sTitle = Traduction.TradWord("Cannot send to operations");
                    image = SP_Message_Image.Error;
                    button = MessageBoxButtons.OK;
                }

                if (ElnoRa.MessageBox.Show(strB.ToString(), sTitle, image, button, true) == DialogResult.No)
                {
                    // Answering No to the partial-rejection question makes the method return every
                    // input entity.
                    bradavanPeCanMove = new List<ProductionEntity>(pBradavanPe);
                }
            }

            return bradavanPeCanMove;
        }

        /// <summary>
        /// Sets the drop effect for a workstation being dragged over. Nothing can be dropped unless
        /// currentMefId is positive, the sender is a Workstation and its parent layout is not read-only. The
        /// sources are tested in a fixed order, and the first one present decides the effect.
        /// </summary>
        private void dgvPart_DragOver(object sender, DragEventArgs e)
        {
            if ((currentMefId > 0))
            {
                if ((sender is Workstation))
                {
                    Workstation currentWs = (Workstation)sender;

                    // The drop rules below use this parent layout's ReadOnly flag.
                    Layout currentLayout = currentWs.Parent as Layout;

                    if ((!currentLayout.ReadOnly))
                    {
                        // Once grid data is present, this branch decides alone: it gives Copy only
                        // when the data is this form's own dgvPart instance and None otherwise,
                        // and later sources are never tried.
                        if ((e.Data.GetDataPresent(Form.dgvPart.GetType())))
                        {
                            if ((Control)e.Data.GetData(Form.dgvPart.GetType()) == Form.dgvPart)
                            {
                                e.Effect = DragDropEffects.Copy;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }

                            return;
                        }
                    }

                    if ((!currentLayout.ReadOnly))
                    {
                        if ((Form.tvOptimizeCutting.SelectedNode != null))
                        {
                            if ((e.Data.GetDataPresent(Form.tvOptimizeCutting.SelectedNode.GetType())))
                            {
                                e.Effect = DragDropEffects.Copy;

                                return;
                            }
                        }
                    }

                    if ((!currentLayout.ReadOnly))
                    {
                        // Dropping several nodes from the cutting tree is only allowed when cuttingNodeDragStarted is
                        // set.
                        if ((cuttingNodeDragStarted))
                        {
                            if ((Form.tvOptimizeCutting.SelectedNodes != null))
                            {
                                // The same Node checks appear again for the production tree below.
                                // When cuttingNodeDragStarted is set and the cutting tree has a
                                // selection, this branch wins first.
                                if ((e.Data.GetDataPresent(typeof(Node[])) || e.Data.GetDataPresent(typeof(Node))))
                                {
                                    e.Effect = DragDropEffects.Copy;

                                    return;
                                }
                            }
                        }
                    }

                    if ((!currentLayout.ReadOnly))
                    {
                        if ((Form.processProductionTreeView.SelectedNodes.Count > 0))
                        {
                            if ((e.Data.GetDataPresent(typeof(Node[])) || e.Data.GetDataPresent(typeof(Node))))
                            {
                                e.Effect = DragDropEffects.Copy;

                                return;
                            }
                        }
                    }

                    if ((!currentLayout.ReadOnly))
                    {
                        if ((Form.tvBundle.SelectedNode != null))
                        {
                            if ((e.Data.GetDataPresent(Form.tvBundle.SelectedNode.GetType())))
                            {
                                e.Effect = DragDropEffects.Copy;

                                return;
                            }
                        }
                    }

                    if ((!currentLayout.ReadOnly))
                    {
                        if ((e.Data.GetDataPresent(typeof(Workstation))))
                        {
                            // A move between workstations also needs a current workstation on the
                            // selected layout, which is the source passed to NeedChangeWayEntity.
                            if ((GetSelectedLayout().CurrentWorksation != null))
                            {
                                // Moving between workstations is only offered when processProductionManager says the
                                // way of the items must change. A source with no identifier is
                                // passed as -1.
                                if ((processProductionManager.NeedChangeWayEntity(selectedProductionEntities, GetSelectedLayout().CurrentWorksation.WorkstationViewRow.WS_ID.ToInt32(-1), currentWs.WorkstationViewRow.WS_ID.ToInt32(0))))
                                {
                                    bool isValidSite = true;
                                    // Site rights apply only on the main layout, only when
                                    // siteRight is loaded and only for Site workstations. The
                                    // target must have a siteRight row with CAN_ADD equal to 1.
                                    if (GetSelectedLayout() == Form.layout)
                                    {
                                        if (siteRight != null)
                                        {
                                            if ((ValvoNia.Base.WorkstationType.WsType)currentWs.WorkstationViewRow.WS_TYP.ToEnumType(typeof(ValvoNia.Base.WorkstationType.WsType), ValvoNia.Base.WorkstationType.WsType.Undefined) == ValvoNia.Base.WorkstationType.WsType.Site)
                                            {
                                                DataRow findSiteRow = null;

                                                isValidSite = (findSiteRow = siteRight.Rows.Find(currentWs.WorkstationViewRow.WS_ID.ToInt32(-1))) != null && findSiteRow["CAN_ADD"].ToInt32(-1) == 1;
                                            }
                                        }
                                    }

                                    if (isValidSite)
                                    {
                                        // In DragEventArgs.KeyState, 1 is the left button and 8 is
                                        // Ctrl, so Move needs exactly left button plus Ctrl with
                                        // no other key or button; anything else gives Copy.
                                        if (e.KeyState == 9)
                                            e.Effect = DragDropEffects.Move;
                                        else
                                            e.Effect = DragDropEffects.Copy;

                                        return;
                                    }
                                    else
                                    {
                                        e.Effect = DragDropEffects.None;

                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached when the layout is read-only, no known data is present, there is no
                // current workstation, or NeedChangeWayEntity refuses.
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Starts dragging a workstation. On the main layout, a Site workstation can be dragged
        /// only when its siteRight row has CAN_REMOVE equal to 1, mirroring the CAN_ADD rule on
        /// drop.
        /// </summary>
        private void form_InnerControlDragStart(object sender, EventArgs e)
        {
            if ((currentMefId > 0))
            {
                Workstation currentWs = sender as Workstation;
                bool isValidSite = true;

                if (GetSelectedLayout() == Form.layout)
                {
                    if (siteRight != null)
                    {
                        if ((ValvoNia.Base.WorkstationType.WsType)currentWs.WorkstationViewRow.WS_TYP.ToEnumType(typeof(ValvoNia.Base.WorkstationType.WsType), ValvoNia.Base.WorkstationType.WsType.Undefined) == ValvoNia.Base.WorkstationType.WsType.Site)
                        {
                            DataRow findSiteRow = null;
                            isValidSite = (findSiteRow = siteRight.Rows.Find(currentWs.WorkstationViewRow.WS_ID.ToInt32(-1))) != null && findSiteRow["CAN_REMOVE"].ToInt32(-1) == 1;
                        }
                    }
                }

                if (isValidSite && currentMefId > 0)
                {
                    if (currentWs != null)
                    {
                        // No drag starts for a workstation without displayed info.
                        if (currentWs.WorkstationItem.DisplayedInfo != null)
                        {
                            // When the first item in selectedProductionEntities is a fabrication phase, the workstations
                            // are filtered for the checked group before the drag begins.
                            if (selectedProductionEntities.Count > 0 && selectedProductionEntities[0].PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.FabricationPhase)
                            {
                                GetSelectedLayout().FilterWorkstationForCheckedGrp(true);
                            }

                            // The sender itself is the drag data, which dgvPart_DragOver
                            // recognises through GetDataPresent(typeof(Workstation)).
                            currentWs.DoDragDrop(sender, DragDropEffects.All);
                        }
                    }
                }
            }
        }

        #endregion
    }
}

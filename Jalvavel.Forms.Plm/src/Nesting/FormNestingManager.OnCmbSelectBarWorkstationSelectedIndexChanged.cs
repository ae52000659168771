/*
 * Handles the nesting form's bar-selection combos and its part context menu. Three handlers take
 * the workstation, material code or bar typology chosen in a combo box and apply it to each
 * OptimizeCutting row selected in dgvOptimizeCutting. In AutoNestingAfterTask mode the workstation
 * and material handlers first require ForceUserToSave to succeed, then pass old and new values to
 * OnBarWorkstationChanged or OnBarMaterialCodeChanged. The context-menu opening handler sets
 * button state from the selected Nestdet rows, refills the workstation combo and attaches
 * OnCmbPartValueChanged to iiGroup. The closing handler detaches it again.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Nestbar_Type;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        /// <summary>
        /// Outside AutoNestingAfterTask mode the new WS_ID is written straight onto each selected
        /// cutting row. In that mode the row is not written here, and OnBarWorkstationChanged
        /// receives the old and new ids and names.
        /// </summary>
        private void OnCmbSelectBarWorkstationSelectedIndexChanged(
          object sender,
          EventArgs e)
        {
            // A negative index means nothing is selected, so no row is touched.
            if (((FormNesting)base.Form).cbSelectBarWorkstation.SelectedIndex < 0)
            {
                return;
            }

            // If the user declines to save in AutoNestingAfterTask mode, the handler stops before
            // logging or changing anything.
            if (this.nestingType == NestingType.AutoNestingAfterTask && !base.ForceUserToSave())
            {
                return;
            }

            if (!(((FormNesting)base.Form).cbSelectBarWorkstation.SelectedItem is Ws_Row wsRow))
            {
                return;
            }

            // A null WS_ID logs the prefix alone.
            Log.WriteLog(LogEventType.Debug, aps.aicm(433261) + ((wsRow.WS_ID != null) ? wsRow.WS_ID.ToString() : null));
            // Once any row's workstation differs, the flag is never reset in the loop. For
            // example, with rows on 3, 5 and 5 and a new workstation of 5 in auto mode, all three
            // rows reach OnBarWorkstationChanged.
            bool flag = false;
            for (int index = 0; index < this.dgvOptimizeCutting.SelectedRow.Count; index++)
            {
                if (!(this.dgvOptimizeCutting.SelectedRow[index].DataBoundItem is OptimizeCutting optimizeCut))
                {
                    continue;
                }

                // The child rows are sorted ascending by a property of OptimizeCuttingItem that is
                // looked up by name. This happens for every bound row, whether or not its
                // workstation changes.
                PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(OptimizeCuttingItem))[aps.aicm(433240)];
                optimizeCut.ChildRows.Sort(property, ListSortDirection.Ascending);
                // Both ids are compared as integers through ToInt32 with 0 as its argument.
                if (!optimizeCut.WS_ID.ToInt32(0).Equals(wsRow.WS_ID.ToInt32(0)))
                {
                    flag = true;
                }

                if (this.nestingType != NestingType.AutoNestingAfterTask)
                {
                    optimizeCut.WS_ID = wsRow.WS_ID;
                    continue;
                }

                if (!flag)
                {
                    continue;
                }

                // The old name goes through ?. and may pass null, while the new name is converted
                // directly.
                this.OnBarWorkstationChanged(optimizeCut.WS_ID.ToInt32(0), optimizeCut.WS_NAM?.ToString(), wsRow.WS_ID.ToInt32(0), wsRow.WS_NAM.ToString());
            }
        }

        /// <summary>
        /// Apart from the early exits, this handler does work only in AutoNestingAfterTask mode; in
        /// any other mode it returns without changing anything. It also returns at once when flag11
        /// is set.
        /// </summary>
        private void OnbtnSelectBarMaterialClick(object sender, EventArgs e)
        {
            if (this.flag11)
            {
                return;
            }

            // Holds the current material code of the row being examined and is reassigned for each
            // row.
            int idGarantAfterIdChanged = -1;
            if (((FormNesting)base.Form).cbSelectBarMaterial.SelectedIndex < 0)
            {
                return;
            }

            if (this.nestingType == NestingType.AutoNestingAfterTask)
            {
                if (!base.ForceUserToSave())
                {
                    return;
                }

                if (!(((FormNesting)base.Form).cbSelectBarMaterial.SelectedItem is WsPlateGap_Row platGapRow))
                {
                    return;
                }

                Log.WriteLog(LogEventType.Debug, aps.aicm(432918) + platGapRow.MAT_COD_ID.ToInt32(0));
                for (int num = 0; num < this.dgvOptimizeCutting.SelectedRow.Count; num++)
                {
                    if (!(this.dgvOptimizeCutting.SelectedRow[num].DataBoundItem is OptimizeCutting optimizeCut))
                    {
                        continue;
                    }

                    // Only rows whose NBM_FIN_ICON converts to 0 are considered; all others are
                    // skipped.
                    if (!optimizeCut.NBM_FIN_ICON.ToInt32(0).Equals(0))
                    {
                        continue;
                    }

                    // The current material comes from the first child row's NestDetRow
                    // CALC_MAT_COD_ID. If any link in that chain is missing, GetValueOrDefault
                    // gives 0. A row with no children therefore counts as material 0 and is passed
                    // on unless the new code is also 0.
                    int? matCode = optimizeCut.ChildRows.FirstOrDefault()?.NestDetRow?.CALC_MAT_COD_ID?.ToInt32(0);
                    idGarantAfterIdChanged = matCode.GetValueOrDefault();
                    // Rows already on the chosen material are logged and left alone.
                    if (idGarantAfterIdChanged.Equals(platGapRow.MAT_COD_ID.ToInt32(0)))
                    {
                        Log.WriteLog(LogEventType.Debug, aps.aicm(433073) + optimizeCut.BAR_GUID.ToString());
                        continue;
                    }

                    Log.WriteLog(LogEventType.Debug, aps.aicm(433022) + optimizeCut.BAR_GUID.ToString());
                    this.OnBarMaterialCodeChanged(optimizeCut, idGarantAfterIdChanged, platGapRow.MAT_COD_ID.ToInt32(0));
                }
            }
        }

        /// <summary>
        /// The typology is assigned directly to every selected cutting row in any nesting mode,
        /// with no save prompt and no change callback.
        /// </summary>
        private void OnSelectBarTypologyClick(object sender, EventArgs e)
        {
            if (((FormNesting)base.Form).cbSelectBarTypology.SelectedIndex < 0)
            {
                return;
            }

            if (!(((FormNesting)base.Form).cbSelectBarTypology.SelectedItem is Nestbar_Type_Row nbrt))
            {
                return;
            }

            Log.WriteLog(LogEventType.Debug, aps.aicm(433115) + ((nbrt.BAR_TYP_ID != null) ? nbrt.BAR_TYP_ID.ToString() : null));
            for (int index = 0; index < this.dgvOptimizeCutting.SelectedRow.Count; index++)
            {
                if (!(this.dgvOptimizeCutting.SelectedRow[index].DataBoundItem is OptimizeCutting optimizeCut))
                {
                    continue;
                }

                optimizeCut.BAR_TYP_ID = nbrt.BAR_TYP_ID;
            }
        }

        private void OncontextMenuOpening(object sender, PopupOpenEventArgs e)
        {
            // With no part selected the menu is cancelled, so no button state below is recomputed.
            if (this.dgvPart.SelectedRow.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            // With no current row the binding source is reset; if the grid still has no current
            // row, no current part is used below.
            if (this.dgvPart.CurrentRow == null)
            {
                this.bsPart.ResetCurrentItem();
            }
            Nestdet_Row currentNestdetRow = this.dgvPart.CurrentRow?.DataBoundItem as Nestdet_Row;

            ((FormNesting)base.Form).btnAddQuantityToNestDet.Enabled = !this.isReadOnly && this.dgvPart.SelectedRow.Count == 1 && currentNestdetRow != null && currentNestdetRow.RAT_NED_ID.IsNullOrDbNull();
            ((FormNesting)base.Form).btnAddOtherQuantity.Enabled = !this.isReadOnly && this.dgvPart.SelectedRow.Count == 1 && currentNestdetRow != null && currentNestdetRow.RAT_NED_ID.IsNullOrDbNull() && !(currentNestdetRow.BOO_GUID.ToInt32(0) != 0) && !currentNestdetRow.COM_NAM.ToString().EndsWith(Param.MefQtyAddPostFix.Trim());

            ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).btnDelCutToLength).Visible = false;
            // Collects the selected parts, keeping one per NED_ID. The list is emptied if any
            // scanned row has DBNull in the checked column, and an empty list skips the whole
            // workstation and priority block.
            List<Nestdet_Row> ponctualPartRow = new List<Nestdet_Row>();
            ((FormNesting)base.Form).cbRegroupPart.SelectedIndex = -1;
            ((FormNesting)base.Form).cbRegroupPhase.SelectedIndex = -1;
            ((FormNesting)base.Form).cbSelectWorkstation.SelectedIndex = -1;
            // Stays -1 unless every scanned row has the same integer in the checked column. Values
            // 4, 4 give 4; values 4, 6 reset it to -1 and stop the loop. Rows after the stop are
            // neither added to the list nor checked for the flags.
            int partUsedInAllOtherWorkstations = -1;
            // Set when a Base-standard part has QTY_USE 0. It forces the workstation combo to be
            // visible even during nesting after production.
            bool isVisibleQuantityToValid = false;
            // Set when regrouping must be disabled, following the existing rule in the loop.
            bool isVisibleQuantityToEdit = false;
            for (int num = 0; num < this.dgvPart.SelectedRow.Count; num++)
            {
                // Each selected row is expected to be bound to a Nestdet_Row that belongs to a
                // Nestdet_Table.
                Nestdet_Row partRow = this.dgvPart.SelectedRow[num].DataBoundItem as Nestdet_Row;
                Nestdet_Table nestdetTable = partRow.Table as Nestdet_Table;

                // Any selected row with a value in this column, or whose workstation is shared
                // with another row of its table, disables regrouping of parts and phases.
                if (!partRow.RAT_NED_ID.IsNullOrDbNull() || nestdetTable.Select((Nestdet_Row nes) => !ReferenceEquals(nes, partRow) && nes.WS_ID.Equals(partRow.WS_ID)).Length != 0)
                {
                    isVisibleQuantityToEdit = true;
                }
                if (partRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Base && partRow.QTY_USE.ToInt32(0) == 0)
                {
                    isVisibleQuantityToValid = true;
                }
                if (!ponctualPartRow.Exists((Nestdet_Row r) => r.NED_ID.Equals(partRow.NED_ID)))
                {
                    ponctualPartRow.Add(partRow);
                }
                // A DBNull here discards all collected parts and ends the scan.
                if (this.dgvPart.SelectedRow[num].Cells[aps.aicm(432725)].Value == System.DBNull.Value)
                {
                    ponctualPartRow.Clear();
                    break;
                }
                int value = Convert.ToInt32(this.dgvPart.SelectedRow[num].Cells[aps.aicm(432725)].Value);
                if (partUsedInAllOtherWorkstations == -1)
                {
                    partUsedInAllOtherWorkstations = value;
                }
                if (partUsedInAllOtherWorkstations != value)
                {
                    partUsedInAllOtherWorkstations = -1;
                    break;
                }
            }
            ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).cbRegroupPart).Enabled = !isVisibleQuantityToEdit;
            ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).cbRegroupPhase).Enabled = !isVisibleQuantityToEdit;
            if (ponctualPartRow.Count > 0)
            {
                ((FormNesting)base.Form).iiGroup.ValueChanged -= this.OnCmbPartValueChanged;
                ((FormNesting)base.Form).iiGroup.ValueObject = null;
                // Offers only workstations returned for the current company, the nesting type and
                // the distinct piece ids of the collected parts.
                Ws_Table wsTable = Ws_Factory.GetWsByCpyIDForTypeAndPart(CurrentCompany.ID, this.nestingType, ponctualPartRow.Select((Nestdet_Row nd) => nd.PCE_ID.ToInt32(0)).Distinct().ToList());

                ((FormNesting)base.Form).cbSelectWorkstation.ComboBoxEx.Items.Clear();
                // The list is cleared through ComboBoxEx.Items but filled through Items.
                foreach (Ws_Row ws_Row in wsTable)
                {
                    ((FormNesting)base.Form).cbSelectWorkstation.Items.Add(ws_Row);
                }
                // Preselects the workstation shared by all scanned rows, if it appears among the
                // offered items.
                if (partUsedInAllOtherWorkstations != -1)
                {
                    for (int i = 0; i < ((FormNesting)base.Form).cbSelectWorkstation.ComboBoxEx.Items.Count; i++)
                    {
                        Ws_Row ws_Row2 = ((FormNesting)base.Form).cbSelectWorkstation.ComboBoxEx.Items[i] as Ws_Row;
                        if (ws_Row2 != null && Convert.ToInt32(ws_Row2.WS_ID) == partUsedInAllOtherWorkstations)
                        {
                            // The field flag2 is true only while the selection is being set in
                            // code, and is reset right after.
                            this.flag2 = true;
                            ((FormNesting)base.Form).cbSelectWorkstation.SelectedIndex = i;
                            this.flag2 = false;
                            break;
                        }
                    }
                }
                // This local flag2 is separate from the field this.flag2. It shows
                // btnDelCutToLength when any collected part has PCE_DORREVIK 1. this.flag8
                // additionally picks the button text when such a part also has NED_CTL 1.
                bool flag2 = false;
                this.flag8 = false;
                bool flag3 = false;
                HashSet<int> hashSetForPriorities = new HashSet<int>();
                foreach (Nestdet_Row nd2 in ponctualPartRow)
                {
                    if (nd2.PCE_DORREVIK.ToInt32(0) == 1)
                    {
                        flag2 = true;
                        if (nd2.NED_CTL.ToInt32(0) == 1)
                        {
                            this.flag8 = true;
                        }
                    }
                    else if (this.nestingType == NestingType.Manual && Param.DeltaMebBarInTwo > 0.01 && nd2.QTY_USE.ToInt32(0).Equals(0) && nd2.NED_QTY.ToInt32(0) % 2 == 0)
                    {
                        // Enables btnBarInTwo only in Manual mode with DeltaMebBarInTwo above
                        // 0.01, for a part not marked PCE_DORREVIK 1 that has QTY_USE 0 and an
                        // even NED_QTY. A quantity of 4 qualifies; 3 does not.
                        flag3 = true;
                    }
                    // Only positive priorities are gathered; zero or missing ones are ignored.
                    if (nd2.NED_PRIORITY.ToInt32(0) > 0)
                    {
                        hashSetForPriorities.Add(nd2.NED_PRIORITY.ToInt32(0));
                    }
                }

                if (this.flag8)
                {
                    ((FormNesting)base.Form).btnDelCutToLength.Text = Traduction.TradWord(aps.aicm(432810));
                }
                else
                {
                    ((FormNesting)base.Form).btnDelCutToLength.Text = Traduction.TradWord(aps.aicm(432772));
                }
                ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).btnDelCutToLength).Visible = flag2;
                ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).btnBarInTwo).Enabled = flag3;

                // iiGroup shows a priority only when every prioritized part shares one value;
                // otherwise it keeps the null set above. The handler is detached while the value
                // is set, so OnCmbPartValueChanged does not fire for this change.
                if (hashSetForPriorities.Count == 1)
                {
                    ((FormNesting)base.Form).iiGroup.ValueObject = Enumerable.First(hashSetForPriorities);
                }
                ((FormNesting)base.Form).iiGroup.ValueChanged += this.OnCmbPartValueChanged;
            }
            // Base-standard parts with no quantity used always show the combo; otherwise it is
            // hidden during nesting after production.
            if (isVisibleQuantityToValid)
            {
                ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).cbSelectWorkstation).Visible = true;
            }
            else
            {
                ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).cbSelectWorkstation).Visible = !this.nestingAfterProduction;
            }
            ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).lblWorkstation).Visible = ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).cbSelectWorkstation).Visible;
            ((DevComponents.DotNetBar.BaseItem)((FormNesting)base.Form).btnVentilationPart).Enabled = !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnCancel).Enabled;
            // Receives the list of collected parts, which may be empty.
            this.OnCmbPartPopupOpen(ponctualPartRow);
        }

        /// <summary>
        /// Detaches the handler attached when the menu opened. Removing a delegate that was never
        /// attached leaves the event unchanged.
        /// </summary>
        private void OncontextMenuClosing(object sender, EventArgs e)
        {
            ((FormNesting)base.Form).iiGroup.ValueChanged -= this.OnCmbPartValueChanged;
        }

    }
}

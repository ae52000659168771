/*
 * Handles the user actions of the linear nesting manager form that move parts and stock into
 * cuttings and run cutting processes. Double-clicking selected parts builds an array of tree nodes
 * and starts a drag from the stock tree's grid. Dropping a stock row on the cutting grid creates a
 * new cutting and computes its length. The buttons check, simulate and validate cuttings, or open
 * the bar order dialog while table processing and bindings are suspended. A removal guard keeps
 * the parent cutting selected and can refuse the removal while saving, and a tab handler loads or
 * resumes the progress tree.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Storage;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.WSPARAM;
using TeldaRia;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI.Cad;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        /// <summary>
        /// Works only when _isForceOFFCUTIN is set, at least one part is selected and a preview
        /// panel is open. A cut-to-length bar accepts no parts at all. Each part that passes the
        /// checks becomes a tree node whose DataKey holds its Nestdet_Row.
        /// </summary>
        private void formLinearNesting_DgvPart_MouseDoubleClick(object sender, EventArgs e)
        {
            if (_isForceOFFCUTIN && dgvPart.SelectedRow.Count > 0 && currentNestingPreviewPanel != null)
            {
                if (currentNestingPreviewPanel.NestingBarRow != null
                    && currentNestingPreviewPanel.NestingBarRow.IsCutToLength)
                    return;

                List<DevComponents.AdvTree.Node> nodes = new List<DevComponents.AdvTree.Node>();
                for (int i = 0; i < dgvPart.SelectedRow.Count; i++)
                {
                    // Rows are read from last selected to first, so the drag payload lists the
                    // parts in reverse selection order. A part is kept only if its NED_CTL is
                    // zero, its PCE_DORREVIK is not 3, the bar accepts it, and its workstation exists
                    // in the workstation table.
                    Nestdet_Row row = dgvPart.SelectedRow[dgvPart.SelectedRow.Count - 1 - i].DataBoundItem as Nestdet_Row;
                    if (row != null && row.NED_CTL.ToInt32(0) == 0 && row.PCE_DORREVIK.ToInt32(0) != 3
                        && currentNestingPreviewPanel.NestingBarRow != null
                        && currentNestingPreviewPanel.NestingBarRow.CanAddNestDetRow(row)
                        && workStationTable.FindPrimaryKey(row.WS_ID) != null)
                    {
                        DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                        node.DataKey = row;
                        nodes.Add(node);
                    }
                }
                // If no selected part passes the checks, nothing is shown and no drag starts.
                if (nodes.Count > 0)
                {
                    // The payload must be a Node[] rather than the list, because
                    // formLinearCutting_refresh_DragDrop tests for the Node[] type.
                    DevComponents.AdvTree.Node[] array = new DevComponents.AdvTree.Node[nodes.Count];
                    for (int i = 0; i < nodes.Count; i++)
                        array[i] = nodes[i];
                    // The composition and bar are shown before DoDragDrop, because DoDragDrop
                    // blocks until the drag ends.
                    currentNestingPreviewPanel.ShowComposition();
                    ShowCurrentNestingBar();
                    treeViewStock.DataGridView.DoDragDrop(array, DragDropEffects.All);

                    // This runs only after the drop has finished or been cancelled.
                    ShowDockContainerItem(config_CurrentNestingInfoDockPanel).Focus();
                }
            }
        }
        /// <summary>
        /// Only a Neststk_Row payload gets the Copy effect, so a dragged Node[] of parts cannot be
        /// dropped here.
        /// </summary>
        private void FormLinearNestingManager_dgvOptimizeCutting_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Neststk_Row)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else e.Effect = DragDropEffects.None;
        }
        private void FormLinearNestingManager_dgvOptimizeCutting_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Neststk_Row)))
            {
                Neststk_Row row = e.Data.GetData(typeof(Neststk_Row)) as Neststk_Row;
                if (row != null)
                {
                    // The new cutting is built from the dropped stock row.
                    OptimizeCutting optimizeCutting = optimizeCuttingViewTable.AddNewOptimizeCutting(row, false, false, false);
                    // Each handler is removed before it is added, so it stays attached once even
                    // if the same object is wired twice. Removing a handler that is not attached
                    // does nothing.
                    optimizeCutting.PropertyChanged -= new PropertyChangedEventHandler(SelectedOptimizeCuttingPropertyChangedHandler);
                    optimizeCutting.PropertyChanged += new PropertyChangedEventHandler(SelectedOptimizeCuttingPropertyChangedHandler);
                    optimizeCutting.Computed -= new EventHandler(OptimizeCuttingComputedHandler);
                    optimizeCutting.Computed += new EventHandler(OptimizeCuttingComputedHandler);
                    // The length is computed only after the handlers are attached, so
                    // OptimizeCuttingComputedHandler receives the Computed event.
                    optimizeCutting.ComputeLength(false, false);

                    // The new cutting is taken to be the last grid row, and its LongueurCoupe cell
                    // becomes current for editing.
                    dgvOptimizeCutting.CurrentCell = dgvOptimizeCutting.Rows[dgvOptimizeCutting.Rows.Count - 1].Cells["LongueurCoupe"];
                    ShowEditCurrentNesting(true);
                    ShowDockContainerItem(config_CurrentNestingInfoDockPanel);
                }
            }
            else e.Effect = DragDropEffects.None;
        }

        private void optimizeCutting_ChangeStockRequired(object sender, ChangeStockRequiredEventArgs e)
        {
            // The storage flag is true only when storageTable has rows, and isPlmStock == true
            // turns a null value into false.
            FormSelectNestStockElementManager formManager = new FormSelectNestStockElementManager(e.OptimizeCutting, GetProfileEquivTable(), GetMaterialEquivTable(), storageTable.Count > 0, isPlmStock == true, -1);
            formManager.Load();
            formManager.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            formManager.Dispose();
        }

        private void formLinearCutting_refresh_DragDrop(object sender, DragEventArgs e)
        {
            // A dropped node array only brings the current nesting panel forward. The parts
            // themselves are handled elsewhere.
            if (e.Data.GetDataPresent(typeof(DevComponents.AdvTree.Node[])))
            {
                ShowDockContainerItem(config_CurrentNestingInfoDockPanel);
            }
        }

        private void nestbar_Task_ChildRowRemoving(object sender, ChildRowRemovingEventArgs e)
        {
            // This selects the parent cutting of the current item before the child row is removed.
            // If the grid has no current row, no parent cutting is selected.
            OptimizeCuttingItem oci_formLinearCutting_dgCurrentNesting = dgvOptimizeCutting.CurrentRow?.DataBoundItem as OptimizeCuttingItem;
            // Moving bsOptimizeCutting to the parent's index keeps a valid current row once the
            // child row is gone.
            if (oci_formLinearCutting_dgCurrentNesting != null && oci_formLinearCutting_dgCurrentNesting.ParentRow != null)
                bsOptimizeCutting.Position = optimizeCuttingViewTable.IndexOf((OptimizeCuttingViewRow)oci_formLinearCutting_dgCurrentNesting.ParentRow);

            if (_isSaving)
            {
                // With no preview panel or no bar, barIso is null and the removal goes ahead.
                var focusedNesting = currentNestingPreviewPanel?.NestingBarRow;
                object barIso = focusedNesting?.NestBarRow.BAR_ISO;
                // Removal is refused only for a bar with a BAR_ISO value, and only while the PLC
                // progress parameter is "1". This check runs only when _isSaving is set.
                if (barIso != null && barIso != (object)DBNull.Value) // CoupeIso
                {
                    // If _wsParamTableCopy is null, the removal is never refused.
                    if (_wsParamTableCopy != null && _wsParamTableCopy.Any(p => p.WPL_NAM.ToStringValue() == ConstParamAvancementParametrePLC && p.WPM_C.ToStringValue() == "1"))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        #region btn

        private void formLinearNesting_btnEditCurrentNesting_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnEditCurrentNesting);
            // Toggles edit mode to the opposite of the button's current checked state.
            ShowEditCurrentNesting(!form.btnEditCurrentNesting.Checked);
        }

        private void formLinearNesting_btnAllowPart_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnAllowPart);
            // Reapplies the current edit state without toggling it.
            ShowEditCurrentNesting(form.btnEditCurrentNesting.Checked);
        }

        private void formLinearNesting_btnCheckNesting_Click(object sender, EventArgs e)
        {
            List<OptimizeCutting> optimizeCuttings = new List<OptimizeCutting>();
            // Only rows bound to an OptimizeCutting are collected. Rows bound to other types are
            // skipped, and an empty list is still passed to the process.
            foreach (DataGridViewRow row in dgvOptimizeCutting.SelectedRow)
            {
                if (row.DataBoundItem is OptimizeCutting)
                    optimizeCuttings.Add((OptimizeCutting)row.DataBoundItem);
            }
            using (FormProcess formProcess = new FormProcess(new CheckNesting(), false, true, false, false))
            {
                formProcess.RunWorkerAsync(optimizeCuttings);
            }
        }

        private void formLinearNesting_btnRobotSimulation_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the current row is simulated, and any exception is shown in a message box.
                if (dgvOptimizeCutting.CurrentRow != null && dgvOptimizeCutting.CurrentRow.DataBoundItem is OptimizeCutting)
                {
                    using (FormProcess formProcess = new FormProcess(new RobotSimulationNestingProcess(), false, true, false, false))
                    {
                        formProcess.RunWorkerAsync((OptimizeCutting)dgvOptimizeCutting.CurrentRow.DataBoundItem);
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void formLinearNesting_btnValidateNesting_Click(object sender, EventArgs e)
        {
            List<OptimizeCutting> optimizeCuttings = new List<OptimizeCutting>();
            foreach (DataGridViewRow row in dgvOptimizeCutting.SelectedRow)
            {
                if (row.DataBoundItem is OptimizeCutting)
                {
                    OptimizeCutting optimizeCutting = (OptimizeCutting)row.DataBoundItem;
                    // Only cuttings in the Checked state are validated. Selected cuttings in any
                    // other state are ignored.
                    if (optimizeCutting.CheckState == ValvoNia.Base.Enums.NestBarCheckState.Checked)
                        optimizeCuttings.Add(optimizeCutting);
                }
            }
            if (optimizeCuttings.Count > 0)
            {
                foreach (OptimizeCutting optimizeCutting in optimizeCuttings)
                    optimizeCutting.Validate((ValvoNia.Base.TradCombos.NestbarErrorTypeValue?)null);
            }
        }

        private void formLinearNesting_btnLauchBarOrder_Click(object sender, EventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, nameof(formLinearNesting_btnLauchBarOrder_Click), "", "");
            DataTable dtWSShotBlastingBefore = DtWSShotBlastingBefore;
            // The list of shot-blasting-after-cutting workstations is loaded once and then cached
            // in _stockDataTable.
            if (_stockDataTable == null) _stockDataTable = NormeLin.Plm.Ws.Ws_Factory.GetShotBlastingAfterCutting();

            if (_stockDataTable.Rows.Count > 0)
            {
                // The bundle nest item table is built only when shot-blasting-after-cutting
                // workstations exist, and only if it has not been built yet.
                if (_bundleNestitemTable == null)
                    InitBundleNestItemTable();
            }

            // The dialog opens for more than one cutting, for a single cutting with BAR_QTY above
            // 1 when bundles are managed, or for any cutting when shot-blasting-after-cutting
            // workstations exist. For example, one cutting with BAR_QTY 1 and no such workstations
            // opens nothing.
            if (optimizeCuttingViewTable.Count > 1
                || (gestBundle && optimizeCuttingViewTable.Count == 1 && optimizeCuttingViewTable[0].BAR_QTY.ToInt32(0) > 1)
                || (_stockDataTable.Rows.Count > 0 && optimizeCuttingViewTable.Count > 0))
            {
                // The global unit is saved here and restored in the outer finally, so Param.Unite
                // differs only while the dialog runs.
                ValvoNia.Base.Enums.Unite lastSelectedUm = Param.Unite;
                try
                {
                    Param.Unite = GetCurrentStoredUM(false);

                    // The flag is set before the manager is built and is cleared again on every
                    // exit path.
                    SuspendBindingNormeLinBase = true;
                    using (FormBarOrderManager formManager = new FormBarOrderManager(optimizeCuttingViewTable, dtWSShotBlastingBefore, bundleTable, _stockDataTable, _bundleNestitemTable))
                    {
                        formManager.BradavanPaintingUnit = BradavanPaintingLotUnit;
                        formManager.StorageWsCutTable = dtStockageWsCut;
                        formManager.GestStorage = storageTable.Count > 0;
                        // The form clears SuspendBindingNormeLinBase itself once it updates the
                        // database.
                        formManager.UpdateDB += new EventHandler((o, e1) => SuspendBindingNormeLinBase = false);
                        // Load runs before processing is suspended, so it still sees live tables
                        // and bindings.
                        formManager.Load();

                        // Table processing and bindings stay suspended for the whole time the
                        // modal dialog is open. If ShowDialog throws, the End and Resume calls
                        // still run.
                        nestdetTable.BeginProcess();
                        optimizeCuttingViewTable.BeginProcess();
                        stockViewTable.BeginProcess();
                        bsOptimizeCutting.SuspendBinding();
                        bsPart.SuspendBinding();
                        bsStock.SuspendBinding();
                        try
                        {
                            formManager.ShowDialog();
                        }
                        finally
                        {
                            nestdetTable.EndProcess();
                            optimizeCuttingViewTable.EndProcess();
                            stockViewTable.EndProcess();

                            bsOptimizeCutting.ResumeBinding();
                            bsPart.ResumeBinding();
                            bsStock.ResumeBinding();
                            // The flag is cleared here even if the form never raised UpdateDB.
                            SuspendBindingNormeLinBase = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch also covers failures in the constructor or in Load, which happen
                    // before the inner try.
                    SuspendBindingNormeLinBase = false;
                    ElnoRa.MessageBox.Show(ex);
                }
                finally { Param.Unite = lastSelectedUm; }

                // Save and Cancel are enabled only when nestBarTable reports pending updates. This
                // check also runs after a caught exception.
                if (nestBarTable.IsUpdate(false))
                {
                    Enable_BtnSave(true);
                    Enable_BtnCancel(true);
                }
            }
        }
        #endregion

        private void formLinearNesting_tcProgress_SelectedPageChanged(object sender, EventArgs e)
        {
            // Runs only while the tab control is visible, and does nothing if the progress tree
            // does not exist.
            if (((Control)sender).Visible)
            {
                if (tvNestingProgressStock != null)
                {
                    if (tvNestingProgressStock.IsLoaded())
                    {
                        if (tvNestingProgressStock.IsSuspended())
                        {
                            // A loaded tree that is not suspended is left as it is.
                            tvNestingProgressStock.ResumeTree(nestdetTable, stockViewTable, optimizeCuttingViewTable);
                        }
                    }
                    else
                    {
                        // On the first visit, the tree is loaded from the parts and then from the
                        // stock, each time against the same cutting table.
                        tvNestingProgressStock.LoadTree(nestdetTable, optimizeCuttingViewTable);
                        tvNestingProgressStock.LoadTree(stockViewTable, optimizeCuttingViewTable);
                    }
                }
            }
        }
    }
}

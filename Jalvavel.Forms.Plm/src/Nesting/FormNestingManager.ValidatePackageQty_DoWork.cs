/*
 * Holds part of the nesting manager: a background pass that validates package quantities for the
 * selected part rows, and the handlers for several buttons and for the ventilation popup.
 * btnCalculateBars_Click starts that pass by attaching ValidatePackageQty_DoWork and
 * ValidatePackageQty_RunWorkerCompleted to a BackGroundWorkerForm. The worker filters the selected
 * rows, calls ValidatePackageQtyForRow for each through a MultiThreading helper bound to the part
 * grid, and reports progress. The completion handler then refreshes the history views. The
 * remaining handlers open bar editing, link options, stock navigation and light-location actions
 * for the current optimize-cutting rows.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : Jalvavel.Forms.Data.FormStandardManager<T> where T : Jalvavel.Forms.Plm.Nesting.FormNesting
    {
        /// <summary>
        /// The first loop only collects the rows to process and the second does the work, so the
        /// progress percentage can be measured against a known total; a is the BackgroundWorker
        /// that raised the event.
        /// </summary>
        private void ValidatePackageQty_DoWork(object a, System.ComponentModel.DoWorkEventArgs b)
        {
            int num1 = default;
            int num2 = 0;
            System.Collections.Generic.List<NormeLin.Plm.Nestdet.Nestdet_Row> nestDetList =
                new System.Collections.Generic.List<NormeLin.Plm.Nestdet.Nestdet_Row>();
            // Only rows selected in dgvPart at the time the worker runs are considered.
            foreach (DataGridViewRow row in dgvPart.SelectedRow)
            {
                NormeLin.Plm.Nestdet.Nestdet_Row nestDet = row.DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;
                if ((row != null) && (nestDet.PCE_DORREVIK.ToInt32(0) != 1))
                {
                    // A row is kept only when QTY_USE is 0 and NED_QTY is odd, after rows with
                    // PCE_DORREVIK equal to 1 have been left out. A missing value counts as 0, so it
                    // passes the QTY_USE test but fails the odd test.
                    if ((!(nestDet.QTY_USE.ToInt32(0) == 0 ? false : true)) &&
                        (!(nestDet.NED_QTY.ToInt32(0) % 2 == 0 ? false : true)))
                        nestDetList.Add(nestDet);
                }
            }

            int num3 = 0;
            ValvoNia.UI.MultiThreading multiThreading =
                new ValvoNia.UI.MultiThreading((System.Windows.Forms.Control)dgvPart);
            try
            {
                foreach (NormeLin.Plm.Nestdet.Nestdet_Row nestDet in nestDetList)
                {
                    // The lambda captures row, so each invocation receives the row of its own
                    // iteration.
                    var row = nestDet;
                    // A cancellation request does not leave the loop; it only skips the work for
                    // the rows that remain, so no further progress is reported once it is seen.
                    if (!((System.ComponentModel.BackgroundWorker)a).CancellationPending)
                    {
                        ++num3;
                        // ValidatePackageQtyForRow is called through the MultiThreading helper
                        // bound to dgvPart rather than directly from the worker thread.
                        multiThreading.InvokeMethod((System.Windows.Forms.MethodInvoker)(() =>
                            {
                                ValidatePackageQtyForRow(row);
                            }));
                        // Math.Round uses banker's rounding, so with 8 rows, row 1 gives 12.5
                        // which becomes 12, and row 3 gives 37.5 which becomes 38. An empty list
                        // never reaches this line, so there is no division by zero.
                        num1 = (int)System.Math.Round(((double)num3 / (double)nestDetList.Count) * 100.0);
                        // Progress is reported only when the rounded percentage changes, which
                        // avoids repeated ReportProgress calls with the same value when there are
                        // many rows.
                        if (num1 != num2)
                        {
                            num2 = num1;
                            ((System.ComponentModel.BackgroundWorker)a).ReportProgress(num2);
                        }
                    }
                }
            }
            finally

            {
                multiThreading = null;
            }
        }

        /// <summary>
        /// Runs after the validation pass and refreshes the history view, and also the stock
        /// history when the stock progress tree exists.
        /// </summary>
        private void ValidatePackageQty_RunWorkerCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs b)
        {
            FillHistoric();
            if (tvNestingProgressStock != null)
                FillHistoricInStock();
        }

        private void btnSawImbricationAuto_Click(object a, System.EventArgs b)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "FormNestingManager.btnSawImbricationAuto_Click", "", "");
            // The current state of btnNotTotallyNested is remembered so that it can be unchecked
            // and disabled while ImbricationAuto runs and then restored in the finally block, even
            // when ImbricationAuto throws.
            bool flag = ((FormNesting)Form).btnNotTotallyNested.Checked;
            if (flag)
                ((FormNesting)Form).btnNotTotallyNested.Checked = false;
            try
            {
                ((FormNesting)Form).btnNotTotallyNested.Enabled = false;
                // The stock table is rebuilt and the imbrication dock panel is brought forward
                // only when ImbricationAuto returns true.
                if (ImbricationAuto())
                {
                    stockViewTable.BuildTable(true);
                    ShowDockContainerItem(config_TreeViewImbricationControlDockPanel).Focus();
                }
            }

            catch (System.Exception ex)
            {
                // Any exception from the automatic imbrication is shown to the user and not
                // rethrown.
                ElnoRa.MessageBox.Show(ex);
            }

            finally
            {
                ((FormNesting)Form).btnNotTotallyNested.Enabled = true;
                if (flag)
                    ((FormNesting)Form).btnNotTotallyNested.Checked = true;
            }
        }

        /// <summary>
        /// Opens the multi-bar edit dialog for the optimize-cutting rows that are selected, and
        /// does nothing when no row is selected.
        /// </summary>
        private void btnEditBars_Click(object a, System.EventArgs b)
        {
            ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting>
                list = new ValvoNia.Base.Collections.SortableBindingList<
                    NormeLin.Plm.OptimizeCuttingView.OptimizeCutting>();
            ValvoNia.UI.Log.WriteLogClickButton(((FormNesting)Form).btnEditBars);
            if (dgvOptimizeCutting.SelectedRow.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOptimizeCutting.SelectedRow)
                {
                    NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting =
                        row.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
                    // Selected rows whose bound item is not an OptimizeCutting are skipped, so the
                    // dialog can still open with an empty list.
                    if (optimizeCutting != null)
                    {
                        ((System.Collections.ObjectModel.Collection<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting>)
                            list)
                            .Add(optimizeCutting);
                    }
                }
                // The list must be assigned before Load and Load must run before ShowDialog. The
                // using block disposes the dialog once it closes.
                using (FormBarMultiModifManager formBarMultiModifManager = new FormBarMultiModifManager())
                {
                    formBarMultiModifManager.OptimizeCuttingList = list;
                    formBarMultiModifManager.Load();
                    formBarMultiModifManager.ShowDialog();
                }
            }
        }

        private void btnCalculateBars_Click(object a, System.EventArgs b)
        {
            try
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "FormNestingManager.btnCalculateBars_Click", "", "");
                // multiThreading holds a MultiThreading bound to dgvOptimizeCutting for the duration of the
                // calculation, and is cleared afterwards. It is not cleared when an exception is
                // thrown.
                multiThreading = new ValvoNia.UI.MultiThreading((System.Windows.Forms.Control)dgvOptimizeCutting);
                using (BackGroundWorkerForm backGroundWorkerForm =
                       new BackGroundWorkerForm(false, false, false))
                {
                    // Computing on the progress trees is suspended before the worker starts, so
                    // the trees are not recalculated while the quantities are being validated.
                    tvNestingProgress.SuspendComputing();
                    if (tvNestingProgressStock != null)
                        tvNestingProgressStock.SuspendComputing();
                    // WorkerSupportsCancellation lets the CancellationPending test in
                    // ValidatePackageQty_DoWork see a cancel request, and WorkerReportsProgress is
                    // needed for its ReportProgress calls.
                    backGroundWorkerForm.Text = Jalvavel.Processes.Plm.Global.lgValidationBaguetteLongueur;
                    ((BackgroundWorker)backGroundWorkerForm).WorkerSupportsCancellation = true;
                    ((BackgroundWorker)backGroundWorkerForm).DoWork += new DoWorkEventHandler(ValidatePackageQty_DoWork);
                    ((BackgroundWorker)backGroundWorkerForm).WorkerReportsProgress = true;
                    ((BackgroundWorker)backGroundWorkerForm).RunWorkerCompleted +=
                        new RunWorkerCompletedEventHandler(ValidatePackageQty_RunWorkerCompleted);
                    // The handlers are attached before RunWorkerAsync and are detached in the
                    // finally block, so a later use of the same event sources does not run this
                    // validation a second time.
                    try
                    {
                        backGroundWorkerForm.RunWorkerAsync();
                    }
                    finally
                    {
                        ((BackgroundWorker)backGroundWorkerForm).DoWork -= new DoWorkEventHandler(ValidatePackageQty_DoWork);
                        ((BackgroundWorker)backGroundWorkerForm).RunWorkerCompleted -=
                            new RunWorkerCompletedEventHandler(ValidatePackageQty_RunWorkerCompleted);
                    }
                }

                multiThreading = null;
            }

            catch (System.Exception ex)
            {
                // Exceptions from starting the calculation are shown to the user and not rethrown.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Switches to the stock tab and selects, in the stock tree, the nest linked to the
        /// selected optimize cutting, and does nothing when nothing is selected.
        /// </summary>
        private void btnGotoNestDorrevik_Click(object a, System.EventArgs b)
        {
            int num1 = default;
            ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "FormNestingManager.btnGenerateSawOrder_Click", "", "");
            if (selectedOptimizeCutting != null)
            {
                // A NST_ID that is missing or not a number turns into 0, and that value is passed
                // to SelectNestDorrevik as is.
                num1 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(
                    (object)((NormeLin.Plm.Neststk.Neststk_Base_Row)selectedOptimizeCutting.NestDorrevikRow).NST_ID, 0);
                // The stock tab is brought forward before the selection, so the tree that receives
                // the selection is the one the user is looking at.
                FocusStockTab();
                treeViewStock.SelectNestDorrevik(num1);
            }
        }

        private void btnLinkOptions_Click(object a, System.EventArgs b)
        {
            // Needs an export link row. The DLL path is the interface folder with a trailing
            // separator, followed by the file name in LNK_DLL.
            if ((object)linkExportRow != null)
            {
                Jalvavel.Processes.Api.Link.LinkDllLoader dllLoader =
                    Jalvavel.Processes.Api.Link.LinkDllLoader.GetDllLoader(
                        ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(
                            ValvoNia.Base.Variables.InterfaceFolder) + ((object)linkExportRow.LNK_DLL).ToString());
                // A LNK_TYP value that cannot be converted falls back to the default LinkType. A
                // missing LNK_DLL_ORD becomes -1 before the lookup.
                ValvoNia.Base.Enums.LinkType type =
                    (ValvoNia.Base.Enums.LinkType)ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType(
                        (object)linkExportRow.LNK_TYP,
                        typeof(ValvoNia.Base.Enums.LinkType),
                        (object)default(ValvoNia.Base.Enums.LinkType));
                Jalvavel.Processes.Api.Model.Link.ILinkImport linkImport = (Jalvavel.Processes.Api.Model.Link.ILinkImport)null;
                Jalvavel.Processes.Api.Link.LinkTypeObject[] linkTypeObjectArray =
                    dllLoader.LinkObjectCollection.GetItems(type,
                        ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)linkExportRow.LNK_DLL_ORD, -1));
                if (linkTypeObjectArray != null && linkTypeObjectArray.Length != 0)
                {
                    // Only the first matching link object is used. The options dialog opens only
                    // when its instance implements both ILinkImport and IConfigOptions, and
                    // nothing happens otherwise.
                    linkImport =
                        (object)linkTypeObjectArray[0].GetInstance() as Jalvavel.Processes.Api.Model.Link.ILinkImport;
                    if ((object)linkImport != null)
                    {
                        Jalvavel.Processes.Base.Link.IConfigOptions configOptions =
                            (object)linkImport as Jalvavel.Processes.Base.Link.IConfigOptions;
                        if ((object)configOptions != null)
                        {
                            // The stored LNK_OPT options are loaded into the object before its
                            // dialog opens. Only an exception from the dialog itself is caught
                            // here; a failure while loading the DLL or the options reaches the
                            // caller.
                            configOptions.DeserializeOptions(((object)linkExportRow.LNK_OPT).ToString());
                            try
                            {
                                configOptions.ShowConfigOption();
                            }

                            catch (System.Exception ex)
                            {
                                ElnoRa.MessageBox.Show(ex);
                            }
                        }
                    }
                }
            }
        }

        private void btnLightEmplacement_Click(object a, System.EventArgs b)
        {
            NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting = default;
            int int32 = default;
            try
            {
                // The guards stop the action while the grid is being edited and when there is no
                // current row or no bound item.
                if (dgvOptimizeCutting.EditGrid)
                    return;
                if (dgvOptimizeCutting.CurrentRow == null)
                    return;
                if (dgvOptimizeCutting.CurrentRow.DataBoundItem == null)
                    return;
                // ShowCurrentNestingBar runs before the type check, so it runs even when the
                // current item is not an OptimizeCutting.
                ShowCurrentNestingBar();
                if (!(dgvOptimizeCutting.CurrentRow.DataBoundItem is NormeLin.Plm.OptimizeCuttingView.OptimizeCutting))
                    return;
                ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "FormNestingManager.btnLlightEmplacement_Click", "", "");
                optimizeCutting =
                    (NormeLin.Plm.OptimizeCuttingView.OptimizeCutting)dgvOptimizeCutting.CurrentRow.DataBoundItem;
                int num = 1;
                // BAR_CTL equal to 2 chooses the bundle order as the location key; any other value
                // chooses the bar identifier. For example, BAR_CTL 2 with BDL_ORD 5 calls
                // LightEmplacement(5), and BAR_CTL 1 with a missing BAR_IDT calls
                // LightEmplacement(-1).
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(
                        (object)((NormeLin.Plm.NestBar.NestBar_Base_Row)optimizeCutting.NestBarRow).BAR_CTL, 0) == 2)
                    num = 2;
                if (num == 1)
                    int32 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(
                        (object)optimizeCutting.NestBarRow.BAR_IDT, -1);
                else if (num == 2)
                    int32 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(
                        (object)optimizeCutting.BundleRow.BDL_ORD, 0);

                LightEmplacement(int32);
            }
            catch (System.Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnGotoStockLocation_Click(object a, System.EventArgs b)
        {
            try
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "FormNestingManager.btnGotoStockLocation_Click", "", "");
                // -1 is the same value that btnLightEmplacement_Click passes when BAR_IDT is
                // missing, so both paths end in the same LightEmplacement call.
                int num = -1;
                LightEmplacement(num);
            }

            catch (System.Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void Ventilation_PopupLoading(object a, ElnoRa.Data.Alridex.PopupLoadingEventArgs b)
        {
            b.Element = GetNestingVentilation();
            // MefId is left without a value when there is no nesting row or when MEF_ID is null. A
            // MEF_ID that is not a number becomes 0, not null.
            if ((object)nestingRow != null && (object)nestingRow.MEF_ID != null)
                b.MefId = new int?(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)nestingRow.MEF_ID, 0));
            else
                b.MefId = new int?();
        }
        
        /// <summary>
        /// Jumps from a clicked ventilation row to the optimize-cutting rows whose bar ID matches
        /// the row's level-2 ID. An ID of 0 or less, or an empty optimize-cutting table, does
        /// nothing.
        /// </summary>
        private void Ventilation_RowClic(object a, ElnoRa.Data.Alridex.VentilationRowClicEventArgs b)
        {
            int num = -1;
            int int32 = b.Level2.ID;
            if (int32 > 0 && optimizeCuttingViewTable != null && optimizeCuttingViewTable.Count > 0)
            {
                FocusOptimizeCuttingTab();
                for (int index = 0; index < dgvOptimizeCutting.Rows.Count; ++index)
                {
                    // Every row is first deselected, so only the matching rows remain selected
                    // after the loop.
                    dgvOptimizeCutting.Rows[index].Selected = false;
                    
                    NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting =
                        dgvOptimizeCutting.Rows[index].DataBoundItem as
                            NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;

                    if ((object)optimizeCutting != null &&
                        optimizeCutting.NestBarRow.BAR_ID.ToInt32(0) == int32)
                    {
                        dgvOptimizeCutting.Rows[index].Selected = true;
                        ((NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow)optimizeCutting).Expand = 1;
                        // When several rows match, all of them are selected and expanded, but the
                        // last one sets the scroll target. For example, when rows 2 and 7 match,
                        // the grid scrolls so that row 7 is the first one displayed.
                        num = dgvOptimizeCutting.Rows[index].Index;
                    }
                }

                if (num >= 0)
                    dgvOptimizeCutting.FirstDisplayedScrollingRowIndex = num;
            }
        }
    }
}

/*
 * Event handlers for the feedback manager screen: they keep the storage and location cells of the
 * bar grid consistent with each other, and they connect the filter, mode-tab, date/time, CNC and
 * label buttons to shared helpers. Most handlers choose their target from whichever tab of
 * tsModeChoser is selected, and from that tab's grid's current row. Many end with
 * UpdateFilterCount so the filter count follows every filter action. Shared state includes
 * checkingTimer, _currentCheckingJob, _operations and the _stockEnabled flag. _stockEnabled keeps
 * tracking-id validation from running while a validation is already in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NormeLin.Base.Location;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms.Metro;

using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Enums.Stock;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, Modules.IWorkstationSwitch
    {
        #region Methods
        #region Private methods

        /// <summary>
        /// Reacts only to edits of a single property of one row. Adds, deletes and resets (no
        /// PropertyDescriptor) fall through without action.
        /// </summary>
        private void viewFeedbackManBar_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null)
            {
                // The binding source's current row is the target for most cases. The INPUT_LOC_ID
                // case prefers the row at the changed index instead.
                var row = form.viewFeedbackManBar_TableBindingSource.Current as View_Feedback_Man_Row;
                View_Feedback_Man_Row editedRow;

                switch(e.PropertyDescriptor.Name)
                {
                    // A new storage choice invalidates the chosen location, so the location is
                    // cleared and the grid repainted to show it.
                    case nameof(View_Feedback_Man_Row.INPUT_STR_ID):

                        // clear already selected if any
                        row.INPUT_LOC_ID = null;
                        base.Form.dgvBars.Refresh();
                        break;

                    case nameof(View_Feedback_Man_Row.INPUT_LOC_ID):

                        // Update edited row
                        editedRow = _secondaryView[e.NewIndex] as View_Feedback_Man_Row ?? row;

                        int locId = editedRow.INPUT_LOC_ID.ToInt32();
                        // A location id of zero or below means no location, so the storage is left
                        // alone.
                        if (locId > 0)
                        {
                            Location_Row loc = _locations.FindPrimaryKey(locId);

                            // An unknown location yields 0, which the next check treats as no
                            // storage to copy.
                            int firstStrId = (loc == null) ? 0 : loc.STR_ID.ToInt32();

                            // Example: location 12 belongs to storage 3 and the row shows storage
                            // 5, so the row is set to 3 and the grid repainted. If the row already
                            // shows 3, nothing is written, which avoids a needless refresh.
                            if (firstStrId > 0 && editedRow.INPUT_STR_ID.ToInt32() != firstStrId)
                            {
                                editedRow.INPUT_STR_ID = firstStrId;
                                base.Form.dgvBars.Refresh();
                            }
                        }


                        break;

                    case nameof(View_Feedback_Man_Row.INPUT_LOC_ID_RMT):

                        row.INPUT_LOC_ID_RMT = null;
                        base.Form.dgvBars.Refresh();
                        break;

                    case nameof(View_Feedback_Man_Row.INPUT_STR_ID_RMT):

                        // Fills an empty remote storage from the storage of the remote location's
                        // row.
                        if (row.INPUT_STR_ID_RMT == System.DBNull.Value)
                        {
                            row.INPUT_STR_ID_RMT = _locations.FindPrimaryKey(row.INPUT_LOC_ID_RMT).STR_ID;
                            base.Form.dgvBars.Refresh();
                        }
                        break;
                }
            }
        }
        
        #region Filter panel

        private void TabStrip1_TabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            // The equipment panel is shown only when the tab being entered is tiOpsApi, and hidden
            // for any other tab.
            ShowEquipmentPanel(e.NewTab == base.Form.tiOpsApi);
        }

        private void TabStrip1_TabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            RefreshTodayDuration();

            // Hide check buttons
            RefreshCheckingMode();

            // Re-selects a row in each of the four grids after the tab switch. Buttons are
            // refreshed afterwards so they reflect those selections.
            new List<SP_DataGridView>{
                base.Form.dgvParts,
                base.Form.dgvBars,
                base.Form.dgvBundles,
                base.Form.dgvPlates
            }.ForEach(o => SelectDataGridViewRow(o));

            RefreshButtons();
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            // Passes false to CheckAllBarTypes, while the clear-all button passes true.
            CheckAllBarTypes(false);
            UpdateFilterCount();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            CheckAllBarTypes(true);
            UpdateFilterCount();
        }

        private void btnFilterRun_Click(object sender, EventArgs e)
        {
            // Runs the filter only on the parts or bars tab with a current row. In every other
            // case nothing happens, not even a count update.
            if (((base.Form.tsModeChoser.SelectedTab == base.Form.tiParts) && (base.Form.dgvParts.CurrentRow != null)) ||
                ((base.Form.tsModeChoser.SelectedTab == base.Form.tiBars) && (base.Form.dgvBars.CurrentRow != null)))
            {
                FilterResults(true);
                UpdateFilterCount();
            }
        }

        private void btnFilterClear_Click(object sender, EventArgs e)
        {
            // ResetFilters(false, false) here, whereas the reset button passes true twice.
            ResetFilters(false, false);
            UpdateFilterCount();
        }

        private void btnFilterReset_Click(object sender, EventArgs e)
        {
            ResetFilters(true, true);
            UpdateFilterCount();
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            LoadFeedbackData();
        }

        private void btnFilterMachine_Click(object sender, EventArgs e)
        {
            // Dispatches by tab: parts filter by results, bars by machine, bundles by date. With
            // no current row on the selected tab no filter runs, but the count is still updated.
            if ((base.Form.tsModeChoser.SelectedTab == base.Form.tiParts) && (base.Form.dgvParts.CurrentRow != null))
            {
                FilterResults(false);
            }
            else if ((base.Form.tsModeChoser.SelectedTab == base.Form.tiBars) && (base.Form.dgvBars.CurrentRow != null))
            {
                FilterMachines();
            }
            else if ((base.Form.tsModeChoser.SelectedTab == base.Form.tiBundle) && (base.Form.dgvBundles.CurrentRow != null))
            {
                FilterDate();
            }

            UpdateFilterCount();
        }

        private void btnCncSent_Click(object sender, EventArgs e)
        {
            ShowCncFileManager();
            UpdateFilterCount();
        }

        private void ShowCncFileManager()
        {
            // The click is logged before any checks, so it is recorded even when no manager opens.
            Log.WriteLogClickButton(base.Form.btnCncSent);
            try
            {
                // Without a _cncManager the method does nothing.
                if (_cncManager != null)
                {
                    DataGridViewRow selectedRow = null;

                    // Only the parts, bars and bundle tabs supply a row. On any other tab
                    // selectedRow stays null and no dialog is shown.
                    if (base.Form.tsModeChoser.SelectedTab == base.Form.tiParts)
                    {
                        selectedRow = base.Form.dgvParts.CurrentRow;
                    }
                    else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiBars)
                    {
                        selectedRow = base.Form.dgvBars.CurrentRow;
                    }
                    else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiBundle)
                    {
                        selectedRow = base.Form.dgvBundles.CurrentRow;
                    }

                    View_Feedback_Man_Row feedbackRow = null;
                    if (selectedRow != null)
                    {
                        feedbackRow = selectedRow.DataBoundItem as View_Feedback_Man_Row;
                    }

                    if (feedbackRow != null)
                    {
                        // The manager gets the row and _cncManager.Handling, and is disposed when the
                        // modal slide closes.
                        using (var cncFileManager = new FormCncFileManager(base.Context, feedbackRow, _cncManager.Handling))
                        {
                            cncFileManager.Load();
                            cncFileManager.ShowModal(eSlideSide.Right);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading or showing the dialog is reported in a message box
                // rather than propagated.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void keypad_KeyboardKeyPressed(object sender, KeyboardKeyEventArgs e)
        {
            // Only the close-panel key is handled here. It closes the slide panel.
            if (e.Key == KeysExtended.CloseKeysPanel)
            {
                _slidePanel.IsOpen = false;
            }
        }
        #endregion // Filter panel

        private void cbDateTimeEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox enables manual entry: checked turns on the date and time inputs and
            // stops the clock timer. Unchecked does the reverse and resets both inputs to now.
            base.Form.timerDateTime.Enabled = !base.Form.cbEnableDateTime.Checked;
            base.Form.dateInput.Enabled = base.Form.cbEnableDateTime.Checked;
            base.Form.dtiTime.Enabled = base.Form.cbEnableDateTime.Checked;
            if (!base.Form.cbEnableDateTime.Checked)
            {
                base.Form.dateInput.Value = DateTime.Now.Date;
                // The time value drops the seconds, and the date input takes only the date part.
                base.Form.dtiTime.Value = DateTime.Now.GetWithoutSeconds();
            }
        }

        private void btnDateTimeNow_Click(object sender, EventArgs e)
        {
            base.Form.dateInput.Value = DateTime.Now.Date;
            base.Form.dtiTime.Value = DateTime.Now.GetWithoutSeconds();
        }

        /// <summary>
        /// Every tick adds one second to checkingTimer, whatever the timer's interval.
        /// </summary>
        private void timerMilliSeconds_Tick(object sender, EventArgs e)
        {
            bool isPaused = false;

            if (_currentCheckingJob != null)
            {
                // With a current job, time counts only while it is in progress and not paused for
                // this employee.
                bool isInProgress = _currentCheckingJob.IsInProgressForCurrentUser(base.Context.EmpId);
                isPaused = _currentCheckingJob.IsPausedForCurrentUser(base.Context.EmpId);

                if (isInProgress && !isPaused)
                {
                    checkingTimer += System.TimeSpan.FromSeconds(1);
                    UpdateCheckingTimeLabel();
                }
            }
            else
            {
                OperationViewModelList list = _operations;
                // Without a job, time counts whenever any loaded operation is in checking
                // progress. A null or empty list adds nothing.
                if (list?.Count > 0)
                {
                    if (_operations.HasOperationInCheckingProgress())
                    {
                        checkingTimer += System.TimeSpan.FromSeconds(1);
                        UpdateCheckingTimeLabel();
                    }
                }
            }
        }

        private bool viewFeedbackManBar_ValidateTrackingId(object sender, ValidateTrackingIdEventArgs e)
        {
            var result = ValidationError.None;

            // _stockEnabled stops the validation from running again while a validation is already in
            // progress. A nested call reports ExecutionCollision and so returns false.
            if (_stockEnabled)
            {
                // Combined with None, this makes result exactly ExecutionCollision, which fails
                // the final check.
                result |= ValidationError.ExecutionCollision;
            }
            else
            {
                // If a validator throws, _stockEnabled is never reset, and every later call reports a
                // collision.
                _stockEnabled = true;

                // Company stock management validates against _stockApiCaller. Otherwise a single-row check
                // goes through the stock interface, and its piece info is discarded.
                if (base.Context.CompanyStockManagement)
                {
                    // The final true argument is passed through to StockInterfaceHelper unchanged.
                    // Only the ValidationError of the returned result is kept.
                    result = StockInterfaceHelper.ValidateTrackingId(
                        _stockApiCaller,
                        base.Context,
                        e.TrackingId,
                        e.View_Feedback_Man_Row,
                        true).ValidationError;
                }
                else
                {
                    PcsStockInfoList pcsInfoList = null;
                    result = StockInterfaceHelper.ValidateFromStockInterface(
                        base.Context,
                        e.TrackingId,
                        new[] { e.View_Feedback_Man_Row },
                        out pcsInfoList);
                }

                // Cleared only after either validator returns, so later calls can validate again.
                _stockEnabled = false;
            }

            // None or only existing batch is ok
            return result == ValidationError.None || result == ValidationError.AlreadyRegistered;
        }

        private void btnRefreshOperations_Click(object sender, EventArgs e)
        {
            LoadOperations();
        }

        private void viewModels_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only single-property edits reach the summary logic. Other change types go to the
            // reset check below.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null)
            {
                if (sender != null)
                {
                    // Only edits to editable operation properties refresh the summary. Changes to
                    // Duration also repaint the grid and recount the filter, since the
                    // displayed totals depend on it.
                    if (OperationViewModel.OperationEditableProperties.Contains(e.PropertyDescriptor.Name))
                    {
                        if (e.PropertyDescriptor.Name == nameof(OperationViewModel.Duration))
                        {
                            base.Form.dgvOpsApi.Refresh();
                            UpdateFilterCount();
                        }

                        RefreshTodayDuration();

                        return;
                    }
                }
            }

            // A reset while list events are suspended is not reported otherwise
            if (e.ListChangedType == ListChangedType.Reset)
            {
                // A reset raised while _operations has RaiseListChangedEvents turned off still
                // refreshes the day's duration, and any other reset is ignored.
                if (!_operations.RaiseListChangedEvents)
                {
                    RefreshTodayDuration();
                }
            }
        }
                
        private void btnPrintLabels_Click(object sender, EventArgs e)
        {
            // Logs the click, then prints.
            Log.WriteLogClickButton(base.Form.btnPrintLabels);
            PrintLabels();
        }
        #endregion // Private methods
        #endregion // Methods

    }
}

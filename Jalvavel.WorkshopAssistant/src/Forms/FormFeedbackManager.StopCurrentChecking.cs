/*
 * Stops, cancels and switches edit mode for the current checking, working either on the feedback
 * grid view returned by GetEditor or, when the operations tab is selected, on the first selected
 * operation view model. For the grid, rows are tied to the current employee's checking job through
 * _checkingJobs. Factories then persist the stop, termination, deletion or quantity edits, and
 * RefreshCheckingState or RefreshCheckingView redraws the grid. Edit mode disables the pause and
 * stop buttons and the rows not in checking; leaving it saves edited rows and reverts that
 * disabling. When there is no editor and the operations tab is not selected, stopping and
 * cancelling throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager
        : MetroUserControlManager<FormFeedback, Context>
        , IWorkstationSwitch
    {
        /// <summary>
        /// The job is looked up from the first eligible row only, and every eligible row's detail
        /// is then taken from that one job; the state refresh at the end runs whether or not a job
        /// was found.
        /// </summary>
        void StopCurrentChecking()
        {
            if (GetEditor() is { } currentView)
            {
                if (GetEligibleLines(currentView) is { Count: > 0 } rows)
                {
                    // Null means the current employee has no checking job for this process and
                    // gestion, so nothing is stopped and only the refresh below runs.
                    var checkingJob = _checkingJobs.GetByProcessForCurrentEmp(
                        rows.First(),
                        Context.EmpId,
                        Context.Company.Parameters.GestionGuid);

                    if (checkingJob is not null)
                    {
                        var checkingWasNew = false;
                        // The table is read before StopChecking, so checkingWasNew reflects the
                        // rows as they were before this stop.
                        var tableCheckingProduction = CheckingProduction_Factory.GetByJobId(checkingJob.CHJ_ID.ToInt32(0));

                        // A job counts as new when the current employee holds its only
                        // checking-production row, or when some row matches _BarProBradavanTpl_Find4 and none matches
                        // _BarProBradavanTpl_Find5; only then is the job terminated after stopping.
                        if (tableCheckingProduction.Count == 1
                            && tableCheckingProduction[0].EMP_ID.ToInt32(0) == Context.EmpId)
                        {
                            checkingWasNew = true;
                        }
                        else if (tableCheckingProduction.Any(_BarProBradavanTpl_Find4)
                            && !tableCheckingProduction.Any(_BarProBradavanTpl_Find5))
                        {
                            checkingWasNew = true;
                        }
                        foreach (var f in rows)
                        {
                            // The detail row is found with a filter built from the row's PCS_ID,
                            // and the three inputs are written into the job's detail table before
                            // StopChecking receives the job.
                            var detail = checkingJob.GetCheckingProductionDetailTable().SelectFirst(dv.ceo(103) + f.PCS_ID);
                            detail.CHD_TRA = f.INPUT_CST.ToString();
                            detail.CHD_SUPPLIER = f.INPUT_SUPPLIER.ToString();
                            detail.CHD_DES = f.INPUT_DES.ToString();
                        }
                        // Termination comes after the stop and only for a new job; a job shared
                        // with other employees is stopped for this employee but left open.
                        CheckingProduction_Factory.StopChecking(checkingJob, Context.EmpId);

                        if (checkingWasNew)
                        {
                            CheckingProductionJob_Factory.TerminateJob(_checkingJobs, checkingJob, Context.EmpId);
                        }
                    }

                    // Next checking
                    RefreshCheckingState(refreshOnly: true, forceUpdate: true);
                }
            }
            else if (Form.tsModeChoser.SelectedTab == Form.tiOpsApi)
            {
                // When _operations is null the lifted comparison is false, so the branch is
                // skipped rather than throwing.
                if (_operations?.Count > 0)
                {
                    var operationViewModel = _operations.GetFirstSelected();

                    if (operationViewModel is not null
                        && operationViewModel.IsInCheckingProgress())
                    {
                        // Take picture
                        UpdateProjectName(operationViewModel.Operation);

                        // Stop current checking
                        if (operationViewModel.StopChecking())
                        {
                            // Next checking
                            checkingTimer = TimeSpan.Zero;
                            // The timer reset and re-selection by Id happen only when StopChecking
                            // reports success; ResetBindings then pushes the changed state to the
                            // bound controls.
                            _operations.SetSelected(operationViewModel.Id);

                            _operations.ResetBindings();
                        }
                    }
                }
            }
            else
            {
                // Reached only when there is no editor and the operations tab is not the selected
                // mode.
                throw new InvalidOperationException(dv.ceo(1535));
            }
        }

        void CancelCheckingEdit()
        {
            // The handler is detached while Checked is reset, so setting it to false does not
            // raise OnCheckingSaveClick again; it is attached again only after the view is refreshed.
            Form.btnCheckingEdit.CheckedChanged -= OnCheckingSaveClick;
            Form.btnCheckingEdit.Checked = false;
            CancelCurrentChecking();
            // GetEditor is called again here and may return null on the operations tab;
            // RefreshCheckingView then skips RevertDisabled but still refreshes the grid and the
            // mode.
            RefreshCheckingView(GetEditor());
            Form.btnCheckingEdit.CheckedChanged += OnCheckingSaveClick;
        }

        /// <summary>
        /// On the grid, either restores the saved in-progress rows or deletes the employee's
        /// checking job and clears the rows' inputs; on the operations tab it cancels the selected
        /// operation's checking.
        /// </summary>
        void CancelCurrentChecking()
        {
            if (GetEditor() is { } currentView)
            {
                // When partial cancel is enabled, the rows saved in _currentCheckingJob are restored to in
                // progress instead of deleting the checking job.
                if (Get_PartialCheckingCancelEnable())
                {
                    // Rows are restored first and the view is refreshed after, so the grid shows
                    // the restored states.
                    RestoreCheckingState(currentView);

                    // Reload values
                    RefreshCheckingView(currentView);
                }
                else
                {
                    // Starts true and is combined with AND, so a single row that cannot go to
                    // partial stop turns partial stop off for the whole deletion.
                    var partialCancelEnabled = true;

                    // Picks rows whose done box is checked or indeterminate, or that already have
                    // a checking state.
                    var feedbacks = currentView.OfType<View_Feedback_Man_Row>()
                        .Where(f =>
                        f.INPUT_DONE != CheckState.Unchecked
                        || f.HasCheckingState()
                        ).ToArray();

                    foreach (var f in feedbacks)
                    {
                        partialCancelEnabled &= _checkingJobs.CanGoToPartialStop(f, Context.Company.Parameters.GestionGuid);
                    }

                    if (feedbacks.Length > 0)
                    {
                        var checkingJobRow = _checkingJobs.GetByProcessForCurrentEmp(
                            feedbacks.First(),
                            Context.EmpId,
                            Context.Company.Parameters.GestionGuid
                            );
                        if (checkingJobRow is not null)
                        {
                            // A positive result is used as an employee id to name the blocking
                            // employee in an error message; the rows below are cleared whatever
                            // the result.
                            var hasDependance = CheckingProductionJob_Factory.TryDeletingWithDependance(checkingJobRow.CHJ_ID.ToInt32(0), Context.EmpId, managePartialStop: partialCancelEnabled);

                            if (hasDependance > 0)
                            {
                                var emp = Employee_Factory.GetById(hasDependance);
                                MessageBox.Show(string.Format(Traduction.TradWord(dv.ceo(1491)), emp.First().FULL_NAME.ToString()), string.Empty, SP_Message_Image.Error);
                            }

                            foreach (var f in feedbacks)
                            {
                                f.CHJ_ID = null;
                                // Quantity is given back only for rows with no multi-user marker
                                // when partial stop is off; for example, CHECKING_QTY 10 with a
                                // pointing quantity of 4 becomes 6.
                                if (string.IsNullOrWhiteSpace(f.CheckingMultiUser?.ToString())
                                    && !partialCancelEnabled)
                                {
                                    var pointingQty = checkingJobRow.GetPointingQty(f, Context.Company.Parameters.GestionGuid);
                                    if (pointingQty > 0)
                                    {
                                        f.CHECKING_QTY = f.CHECKING_QTY.ToInt32(0) - pointingQty;
                                    }
                                }
                                // Every selected row loses its job link and inputs, whether or not
                                // its quantity was adjusted.
                                f.INPUT_CST = string.Empty;
                                f.INPUT_SUPPLIER = string.Empty;
                                f.INPUT_DES = string.Empty;
                            }
                        }

                        // Runs even when no job row was found, as long as some row was selected.
                        RefreshCheckingState(refreshOnly: false, forceUpdate: false);
                    }
                }
            }
            else if (Form.tsModeChoser.SelectedTab == Form.tiOpsApi)
            {
                if (_operations?.Count > 0)
                {
                    var operationViewModel = _operations.GetFirstSelected();

                    if (operationViewModel is not null
                        && operationViewModel.IsInCheckingProgress())
                    {
                        // Cancel checking
                        try
                        {
                            // Any exception from the cancel, the field reset or the redisplay is
                            // shown in a message box instead of propagating.
                            if (operationViewModel.CancelChecking())
                            {
                                //  Next checking
                                checkingTimer = TimeSpan.Zero;
                                // Resetting with resetChecking true clears the checking fields
                                // before the selected operation is displayed again.
                                _operations.ResetFields(false, resetChecking: true);
                                DisplaySelectedOperation();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex);
                        }
                    }
                }
            }
            else
            {
                // Reached only when there is no editor and the operations tab is not the selected
                // mode.
                throw new InvalidOperationException(dv.ceo(1601));
            }
        }

        /// <summary>
        /// Unlike stop and cancel, this does nothing instead of throwing when there is no editor
        /// and the operations tab is selected.
        /// </summary>
        void SetCheckingEditMode(bool editMode)
        {
            if (GetEditor() is { } currentView)
            {
                if (editMode)
                {
                    Form.btnCheckingEdit.Image = Properties.Resources.checking_edit_valid;

                    // Create in-progress checking
                    Form.btnCheckingEdit.Tooltip = Traduction.TradWord(dv.ceo(1472));
                    Form.btnCheckingRecordPause.Enabled = false;
                    Form.btnCheckingStop.Enabled = false;

                    // Existing checking details are checked against the view before the rows not
                    // in checking are disabled.
                    CheckCheckingDetailsAlreadyDone(currentView);

                    View_Feedback_Man_Factory.DisableNotInChecking(currentView);
                }
                else
                {
                    // Edit all rows
                    SaveEditedCheckings(currentView);
                    RefreshCheckingView(currentView);
                }

                if (GetDataGridView() is { } dgv)
                {
                    dgv.Refresh();
                }
            }
            else if (Form.tsModeChoser.SelectedTab != Form.tiOpsApi)
            {
                throw new InvalidOperationException(dv.ceo(1473));
            }
        }

        /// <summary>
        /// Gathers rows marked as edited, writes their quantities to the current employee's job
        /// detail, and resets the edit button.
        /// </summary>
        void SaveEditedCheckings(SOLVEVAN_View view)
        {
            var ls = new List<View_Feedback_Man_Row>();

            // The foreach casts every item to View_Feedback_Man_Row, so an item of another type
            // raises InvalidCastException.
            foreach (View_Feedback_Man_Row f in view)
            {
                if (f.IsCheckingEdited())
                {
                    ls.Add(f);
                }
            }

            // Edit checking production detail so that it is consistent with checking production job detail (take last edition)
            if (ls.Any())
            {
                var checkingJobRow = _checkingJobs.GetByProcessForCurrentEmp(ls.First(), Context.EmpId, Context.Company.Parameters.GestionGuid);

                if (checkingJobRow is not null)
                {
                    // Only the first edited row is used to find the job, and all edited rows are
                    // then written against that job's id.
                    CheckingProductionDetail_Factory.EditCheckingProductionJobDetailQuantities(checkingJobRow.CHJ_ID.ToInt32(0), ls, Context.Company.Parameters.GestionGuid, null);

                    // The detail table is reloaded from storage so that the in-memory job matches
                    // the quantities just written.
                    checkingJobRow.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(checkingJobRow.CHJ_ID.ToInt32(0)), Context.Company.Parameters.GestionGuid);
                }
            }

            // Update the checking button to edit mode
            Form.btnCheckingEdit.Image = Properties.Resources.checking_edit;
            // The button goes back to edit mode even when no row was edited or no job was found.
            Form.btnCheckingEdit.Tooltip = Traduction.TradWord(dv.ceo(1469));
        }

        /// <summary>
        /// A null view only skips RevertDisabled; the grid refresh and the mode refresh still run.
        /// </summary>
        void RefreshCheckingView(SOLVEVAN_View view)
        {
            if (view is not null)
            {
                View_Feedback_Man_Factory.RevertDisabled(view);
            }
            if (GetDataGridView() is { } dgv)
            {
                dgv.Refresh();
            }

            RefreshCheckingMode();
        }

        /// <summary>
        /// For each saved detail, the first equivalent row is set in progress and checked; the
        /// break limits this to one row per detail, unmatched rows keep their state, and nothing
        /// happens when _currentCheckingJob is null.
        /// </summary>
        void RestoreCheckingState(SOLVEVAN_View view)
        {
            if (_currentCheckingJob is not null)
            {
                var checkings = _currentCheckingJob.GetCheckingDetails();

                foreach (CheckingDetailItem ck in checkings)
                {
                    foreach (View_Feedback_Man_Row f in view)
                    {
                        if (f.IsEquivalentTo(ck, Context.Company.Parameters.GestionGuid))
                        {
                            f.CheckingState = CheckingState.InProgress;
                            f.INPUT_DONE = CheckState.Checked;

                            break;
                        }
                    }
                }
            }
        }
    }
}

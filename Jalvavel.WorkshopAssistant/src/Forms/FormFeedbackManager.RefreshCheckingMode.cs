/*
 * Keeps the checking-mode controls of the feedback form in step with the loaded checking
 * production jobs for the current employee and workstation. RefreshCheckingMode reads
 * _checkingJobs, _operations and _feedbackView, and first sets the timer and time labels from
 * whether a session or an operation is in checking progress. It then takes one of two layouts: a
 * narrow one when GetEditor returns null on the operations tab, or a wide one driven by the lines
 * from GetEligibleLines. In the wide layout it matches each line to a checking job and enables
 * record/pause, stop, partial stop, cancel and edit from what it found. RefreshCheckingForPending
 * and RefreshCheckingForActive call CompleteCheckingProductionJob only when some job matches their
 * filter.
 */
using System;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using Jalvavel.WorkshopAssistant.Modules;
using PlmMessageBox = ElnoRa.MessageBox;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<FormFeedback, Context>,
        IWorkstationSwitch
    {
        /// <summary>
        /// Each call rebuilds the button state from the current fields, not from earlier calls,
        /// except that checkingTimer is replaced when a paused item of the current user is found.
        /// </summary>
        private void RefreshCheckingMode()
        {
            // While the keyboard flag is set nothing is touched, so the buttons keep the state of
            // the previous refresh.
            if (this._isKeyboardVisible)
                return;
            // Checking mode is handled only when the workstation parameter is exactly 1 and jobs
            // are loaded; any other value leaves the controls unchanged.
            if (WsParamGetter.GetFeedbackCheckingProduction(base.Context.WsId) != 1 ||
                this._checkingJobs == null)
                return;
            try
            {
                // If no row of the view is a process step (PCS_ID), every checking button is disabled and the
                // method returns early. The timer and labels are left as they were.
                if (!this._feedbackView.Any(
                    p => p.PCS_ID.ToInt32(0) > 0))
                {
                    base.Form.btnCheckingRecordPause.Enabled = false;
                    base.Form.btnCheckingStop.Enabled = false;
                    base.Form.btnCheckingPartialStop.Enabled = false;
                    base.Form.btnCheckingCancel.Enabled = false;
                    base.Form.btnCheckingEdit.Enabled = false;
                    return;
                }

                // True when at least one loaded job matches _BarAllocTpl_Predicate; the Count test
                // only skips the scan on an empty list.
                var isOnCheckingProgress = this._checkingJobs.Count > 0 &&
                                           this._checkingJobs.Any(_BarAllocTpl_Predicate);

                // Operations are consulted only on the operations tab with a non-empty list, so on
                // any other tab this stays false.
                var hasOpInCheckProgress = false;
                if (((base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi) &&
                        ((this._operations != null) && (this._operations.Count > 0))))
                {
                    hasOpInCheckProgress = this._operations.HasOperationInCheckingProgress();
                }

                // Either kind of progress starts timer1 and shows both labels. With neither, the
                // timer stops and the labels hide, and later steps show them again only for a
                // paused item of the current user.
                if (hasOpInCheckProgress || isOnCheckingProgress)
                {
                    base.Form.timer1.Start();
                    base.Form.lblCheckingStart.Visible = true;
                    base.Form.lblCheckingTime.Visible = true;
                }
                else
                {
                    base.Form.timer1.Stop();
                    base.Form.lblCheckingStart.Visible = false;
                    base.Form.lblCheckingTime.Visible = false;
                }

                // A null editor is accepted only on the operations tab; anywhere else the
                // exception below is raised and reaches the catch, which shows it in a message
                // box.
                var page = GetEditor();
                if (page == null)
                {
                    if (this.IsOperationsTabSelected())
                    {
                        // Narrow layout: edit and partial stop are hidden and disabled, cancel
                        // takes partial stop's horizontal position, and the group box shrinks to
                        // 171 by 78 pixels, against 337 in the wide layout.
                        base.Form.btnCheckingEdit.Enabled = false;
                        base.Form.btnCheckingEdit.Visible = false;
                        base.Form.btnCheckingPartialStop.Enabled = false;
                        base.Form.btnCheckingPartialStop.Visible = false;
                        base.Form.btnCheckingCancel.Left = base.Form.btnCheckingPartialStop.Left;
                        base.Form.gbCheckingMode.Size = new Size(171, 78);

                        // A running checking job locks the four remaining buttons here, whatever
                        // operation is selected.
                        if (isOnCheckingProgress)
                        {
                            base.Form.btnCheckingRecordPause.Enabled = false;
                            base.Form.btnCheckingStop.Enabled = false;
                            base.Form.btnCheckingPartialStop.Enabled = false;
                            base.Form.btnCheckingCancel.Enabled = false;
                        }
                        else
                        {
                            base.Form.btnCheckingRecordPause.Image = base.Form.ilCheckingMode.Images[0];
                            base.Form.btnCheckingRecordPause.Tooltip = Traduction.TradWord("PRISE");
                            base.Form.lblCheckingTime.ForeColor = Color.Red;

                            // The selection must be exactly one operation without error: two
                            // selected operations, or one whose HasError is true, set
                            // hasNoValidSelection and disable every button.
                            var hasNoValidSelection = false;
                            var canStartSelected = false;
                            var canStopSelected = false;
                            if ((base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi) &&
                                ((this._operations != null) && (this._operations.Count > 0)))
                            {
                                var selected = this._operations.FirstOrDefault(op => op.Selected);
                                if (selected != null && this._operations.Count(op => op.Selected) == 1)
                                    hasNoValidSelection = this._operations.Any(op => op.Selected && op.HasError);
                                else
                                    hasNoValidSelection = true;

                                // Start is offered only when no operation is in checking progress
                                // and the selected one has no end date. Stop is considered only
                                // when start is not, and needs a positive Id and the operation
                                // itself in checking progress.
                                if (!hasNoValidSelection)
                                    canStartSelected = !hasOpInCheckProgress && !selected.Operation.EndDateTimeHasValue();
                                if (!hasNoValidSelection && !canStartSelected)
                                    canStopSelected = selected.Id.ToInt32() > 0 && selected.IsInCheckingProgress();
                            }

                            // With an empty operations list all three flags stay false, so the
                            // final else disables everything, as with an invalid selection.
                            if (hasNoValidSelection)
                            {
                                base.Form.btnCheckingRecordPause.Enabled = false;
                                base.Form.btnCheckingStop.Enabled = false;
                                base.Form.btnCheckingPartialStop.Enabled = false;
                                base.Form.btnCheckingCancel.Enabled = false;
                            }
                            else if (canStartSelected)
                            {
                                base.Form.btnCheckingRecordPause.Enabled = true;
                                base.Form.btnCheckingStop.Enabled = false;
                                base.Form.btnCheckingPartialStop.Enabled = false;
                                base.Form.btnCheckingCancel.Enabled = false;
                            }
                            else if (canStopSelected)
                            {
                                base.Form.btnCheckingRecordPause.Enabled = false;
                                base.Form.btnCheckingStop.Enabled = true;
                                base.Form.btnCheckingPartialStop.Enabled = false;
                                base.Form.btnCheckingCancel.Enabled = true;
                            }
                            else
                            {
                                base.Form.btnCheckingRecordPause.Enabled = false;
                                base.Form.btnCheckingStop.Enabled = false;
                                base.Form.btnCheckingPartialStop.Enabled = false;
                                base.Form.btnCheckingCancel.Enabled = false;
                            }
                        }
                        return;
                    }
                    throw new InvalidOperationException("WSPAGE != FEEDBACK");
                }

                // Wide layout for the feedback editor: restores the buttons hidden by the narrow
                // layout and puts cancel 55 pixels right of partial stop.
                base.Form.btnCheckingEdit.Visible = true;
                base.Form.btnCheckingPartialStop.Visible = true;
                base.Form.btnCheckingCancel.Left = base.Form.btnCheckingPartialStop.Left + 55;
                base.Form.gbCheckingMode.Size = new Size(337, 78);

                // The loop below examines only these eligible lines; an empty result disables
                // every button.
                var activeGuids = this.GetEligibleLines(page);
                if (isOnCheckingProgress)
                {
                    // If edit mode is checked while nothing is selected, control passes to CancelCheckingEdit
                    // instead of recomputing the buttons.
                    if (base.Form.btnCheckingEdit.Checked && activeGuids.Count == 0)
                    {
                        this.CancelCheckingEdit();
                        return;
                    }

                    // During a running session record/pause shows the second image and the red
                    // time colour; otherwise it shows the first image and the colour is left as it
                    // was.
                    base.Form.btnCheckingRecordPause.Image = base.Form.ilCheckingMode.Images[1];
                    base.Form.btnCheckingRecordPause.Tooltip = Traduction.TradWord("AU PORTE A FAUX");
                    base.Form.lblCheckingTime.ForeColor = Color.Red;
                }
                else
                {
                    base.Form.btnCheckingRecordPause.Image = base.Form.ilCheckingMode.Images[0];
                    base.Form.btnCheckingRecordPause.Tooltip = Traduction.TradWord("PRISE");
                }

                // No eligible line, or an operation in progress, disables and unchecks everything.
                // The labels are hidden only when neither progress flag is set, so a running
                // session keeps its time display.
                if ((activeGuids.Count == 0) || hasOpInCheckProgress)
                {
                    base.Form.btnCheckingRecordPause.Enabled = false;
                    base.Form.btnCheckingStop.Enabled = false;
                    base.Form.btnCheckingPartialStop.Enabled = false;
                    base.Form.btnCheckingCancel.Enabled = false;
                    base.Form.btnCheckingEdit.Enabled = false;
                    base.Form.btnCheckingEdit.Checked = false;
                    if (isOnCheckingProgress || hasOpInCheckProgress)
                        return;
                    base.Form.lblCheckingStart.Visible = false;
                    base.Form.lblCheckingTime.Visible = false;
                    return;
                }

                // chjId holds the job of the first line that found one, chjMixed marks lines that
                // cannot be handled together, and hasAlreadyStart marks a line with no matching
                // job. isMonoFeedbackWithOnCheckingProgress and active are overwritten for each
                // line with a job, so the last such line decides them; isMultiFeedback latches
                // once any line is multi-user.
                int? chjId = null;
                bool chjMixed = false;
                bool hasAlreadyStart = false;
                CheckingProductionJob_Row active = null;
                int wsCurrent = 0;
                bool isMonoFeedbackWithOnCheckingProgress = false;
                bool isMultiFeedback = false;
                bool canRecordPause = false;
                foreach (var guid in activeGuids)
                {
                    var chpModel = this._checkingJobs.GetByProcessForCurrentEmp(guid, base.Context.EmpId, base.Context.Company.Parameters.GestionGuid);

                    // All lines must share one WS_ID. A later different value sets chjMixed and
                    // ends the loop. A WS_ID of 0 on the first line leaves wsCurrent at 0, so the
                    // next line sets it.
                    if (wsCurrent == 0)
                        wsCurrent = (guid.WS_ID).ToInt32();
                    else if (wsCurrent != (guid.WS_ID).ToInt32())
                    {
                        chjMixed = true;
                        if (chjMixed)
                            break;
                    }

                    // A line tied to a partial production job, or with nothing left after partial
                    // quantities, also ends the loop as mixed: REMAINING_QTY 5 with
                    // PARTIAL_PROD_QTY 5 gives 0 and blocks every button.
                    if (guid.PartialProductionJobId > 0 || guid.REMAINING_QTY.ToInt32() - guid.PARTIAL_PROD_QTY.ToInt32() == 0)
                    {
                        chjMixed = true;
                        if (chjMixed)
                            break;
                    }

                    if (isMultiFeedback == false)
                        isMultiFeedback = this._checkingJobs.IsMultiUser(guid, base.Context.EmpId,
                            base.Context.Company.Parameters.GestionGuid);

                    // Without a job for the current employee, the line is matched to any loaded
                    // job holding a detail with the same PCS_ID. With the guid-detail parameter
                    // and a positive PART_KEYDI_ID, a job whose guid table also holds that
                    // KEYDI_ID is tried first.
                    if (chpModel == null)
                    {
                        if (WsParamGetter.IsFeedbackGuidDetail(base.Context.WsId))
                        {
                            if (guid.PART_KEYDI_ID != null &&
                                (guid.PART_KEYDI_ID).ToInt32() > 0)
                            {
                                chpModel = this._checkingJobs.FirstOrDefault(p => p.GetCheckingProductionDetailTable()?.Any(d => d.PCS_ID.ToInt32(0) == guid.PCS_ID.ToInt32(0)) == true
                                                                        && p.CheckingProductionGuidTable?.Any(g => g.KEYDI_ID.ToInt32(0) == guid.PART_KEYDI_ID.ToInt32()) == true);
                            }
                        }

                        if (!WsParamGetter.IsFeedbackGuidDetail(base.Context.WsId) || chpModel == null)
                        {
                            chpModel = this._checkingJobs.FirstOrDefault(p => p.GetCheckingProductionDetailTable()?.Any(d => d.PCS_ID.ToInt32(0) == guid.PCS_ID.ToInt32(0)) == true);
                        }
                    }
                    else
                    {
                        // Only a job found for the current employee sets canRecordPause, through a
                        // row matching _BarProBradavanTpl_Find1; the last such line decides its
                        // value.
                        canRecordPause = chpModel.CheckingProductionTable.Any(_BarProBradavanTpl_Find1);
                    }

                    if (chpModel != null)
                    {
                        isMonoFeedbackWithOnCheckingProgress = chpModel.IsInProgressForCurrentUser(base.Context.EmpId);
                        // active keeps a job only if the current user has paused it; it feeds the
                        // start-time display after the loop.
                        if (chpModel.IsPausedForCurrentUser(base.Context.EmpId))
                            active = chpModel;
                        else
                            active = null;

                        // The first job found sets chjId, and later lines pass only with the same
                        // CHJ_ID: jobs 12 then 12 continue, while 12 then 15 sets chjMixed and
                        // ends the loop.
                        if (chjId == null)
                        {
                            chjId = (chpModel.CHJ_ID).ToInt32();
                            continue;
                        }

                        var num = chjId;
                        int chj = (chpModel.CHJ_ID).ToInt32();
                        if ((num.GetValueOrDefault() == chj) & num.HasValue)
                            continue;
                        chjMixed = true;
                        if (chjMixed)
                            break;
                    }
                    else
                    {
                        // un chp correspondant n'a pas été retrouvé pour ce guid
                        hasAlreadyStart = true;
                    }
                }

                // Because && binds tighter than ||, a line without a job blocks the buttons only
                // if another line had a job or a session is running; chjMixed blocks them on its
                // own.
                if (chjMixed || hasAlreadyStart && (chjId != null || isOnCheckingProgress))
                {
                    base.Form.btnCheckingRecordPause.Enabled = false;
                    base.Form.btnCheckingStop.Enabled = false;
                    base.Form.btnCheckingPartialStop.Enabled = false;
                    base.Form.btnCheckingCancel.Enabled = false;
                    base.Form.btnCheckingEdit.Enabled = false;
                    base.Form.btnCheckingEdit.Checked = false;
                }
                else
                {
                    // While a session is running that the current user's items are not part of,
                    // record/pause stays off. Otherwise it follows canRecordPause, and failing
                    // that the ShowCheckingGrid check.
                    if (!isMonoFeedbackWithOnCheckingProgress && isOnCheckingProgress)
                        base.Form.btnCheckingRecordPause.Enabled = false;
                    else if (canRecordPause)
                        base.Form.btnCheckingRecordPause.Enabled = true;
                    else
                        base.Form.btnCheckingRecordPause.Enabled = !this.ShowCheckingGrid();
                    // Stop needs every line to have a job, the last job in progress for the
                    // current user and ShowCheckingGrid false. Partial stop also needs no
                    // multi-user line, while cancel and edit skip the ShowCheckingGrid test.
                    var flag = !hasAlreadyStart && isMonoFeedbackWithOnCheckingProgress && !this.ShowCheckingGrid();
                    base.Form.btnCheckingStop.Enabled = flag;
                    base.Form.btnCheckingPartialStop.Enabled = flag && !isMultiFeedback;
                    base.Form.btnCheckingCancel.Enabled = !hasAlreadyStart && isMonoFeedbackWithOnCheckingProgress;
                    base.Form.btnCheckingEdit.Enabled = !hasAlreadyStart && isMonoFeedbackWithOnCheckingProgress;
                }

                // The start time and elapsed production time are shown only for a paused item of
                // the current user. Its start date fills the label, and its time is loaded into
                // checkingTimer before UpdateCheckingTimeLabel runs.
                if (isOnCheckingProgress)
                {
                    if (active != null)
                    {
                        base.Form.lblCheckingTime.ForeColor = Color.SandyBrown;
                        base.Form.lblCheckingStart.Visible = true;
                        base.Form.lblCheckingTime.Visible = true;
                        // The label shows, after a leading space, the start date of the current
                        // user's checking production on the paused job.
                        base.Form.lblCheckingStart.Text = string.Format(" {0}",
                            active.CheckingProductionForUser(false, base.Context.EmpId).CHP_DAT_DEB.ToDateTime(true));
                        this.checkingTimer = CheckingProduction_Factory.GetProductionTime((active.CheckingProductionForUser(false, base.Context.EmpId).CHP_ID).ToInt32(), null);
                        this.UpdateCheckingTimeLabel();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the one for a null editor off the operations tab, is
                // shown to the user and ends the refresh, so buttons set before the failure keep
                // their new state.
                PlmMessageBox.Show(ex);
            }
        }

        private bool IsOperationsTabSelected()
        {
            // The same tab test RefreshCheckingMode also repeats inline.
            return base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi;
        }

        /// <summary>
        /// The optional chp is passed to CompleteCheckingProductionJob, but only when at least one item matches _BarProBradavanTpl_Find2.
        /// </summary>
        private void RefreshCheckingForPending(int? chp = null)
        {
            // Nothing is completed when the list is empty or no job matches
            // _BarProBradavanTpl_Find2.
            if (this._checkingJobs.Count > 0 && this._checkingJobs.Any(_BarProBradavanTpl_Find2))
                this.CompleteCheckingProductionJob(chp);
        }

        private void RefreshCheckingForActive()
        {
            // Same pattern with _BarProBradavanTpl_Find3, passing null to
            // CompleteCheckingProductionJob.
            if (this._checkingJobs.Count > 0 && this._checkingJobs.Any(_BarProBradavanTpl_Find3))
                this.CompleteCheckingProductionJob(null);
        }
    }
}

/*
 * Supplies the permission ("HasRight") and enablement ("Enable") checks for the attendance,
 * history-chart and non-conformance buttons, plus the background-worker handlers that load charts
 * and total up feedback. Each check method compares the sender with specific form buttons and
 * returns true for any other sender. bgwLoadCharts_DoWork starts each licensed chart loader and
 * blocks on the matching wait handles for up to 30 seconds. bgwLoadFeedbacks_RunWorkerCompleted
 * loads chart 1 on the UI thread and then sets eventHandleChart1, which releases a chart worker
 * waiting on that handle. While the wait is in progress, resetEvents holds the handle array, and
 * it is cleared once the chart worker completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm;
using DevComponents.Schedule.Model;
using System.Threading;
using ValvoNia.Base.Enums;
using ElnoRa.Graphics;
using Jalvavel.Processes;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using System.ComponentModel.Design;
using DevComponents.DotNetBar;
using System.Collections.Concurrent;
using System.Reflection;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using ValvoNia.UI;
using ElnoRa.Data;
using ZalneBex.Enums;
using Jalvavel.Logic;
using NormeLin;
using ValvoNia.Base.Extensions;
using ValvoNia.UI.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Plm.Analysis.Workstation;
using Log = ValvoNia.Base.Log;
namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        /// <summary>
        /// Both attendance buttons require the ProductionManager module to be present. Any other
        /// sender keeps the default of true.
        /// </summary>
        private Boolean aAttendanceBeginAdd_HasRight(object sender)
        {
            Boolean functionResult = true;
            Log.WriteLine(LogEventType.Trace, "ActionForm HasRight aAttendanceBeginAdd", new object[] {});
            if (sender == (Object)Form.btnAttendanceActivate)
            {
                functionResult = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager);
            }
            else if (sender == (Object)Form.btnAttendanceDeactivate)
            {
                functionResult = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager);
            }


            return functionResult;
        }

        /// <summary>
        /// The Enable checks are separate from HasRight. Here only the screen state matters, not
        /// module availability.
        /// </summary>
        private Boolean aAttendanceBeginAdd_Enable(object sender)
        {
            Boolean functionResult = true;
            Log.WriteLine(LogEventType.Trace, "ActionForm Enable aAttendanceBeginAdd", new object[] {});
            if (sender == (Object)Form.btnAttendanceActivate)
            {
                // The attendance buttons are enabled only while functionScreen exists and
                // is in modification mode.
                functionResult = ((this.functionScreen != null) && this.functionScreen.bModification);
            }
            else if (sender == (Object)Form.btnAttendanceDeactivate)
            {
                functionResult = ((this.functionScreen != null) && this.functionScreen.bModification);
            }
            return functionResult;
        }

        /// <summary>
        /// The history buttons need a current row of the expected row type with a non-null TBH_ID.
        /// The non-conformance branches return directly and bypass functionResult. At most one
        /// sender branch can match, so using plain ifs instead of else-if does not change the
        /// result.
        /// </summary>
        private Boolean aLoadCharts_HasRight(object sender)
        {
            Boolean functionResult = true;
            Log.WriteLine(LogEventType.Trace, "ActionForm HasRight aLoadCharts", new object[] {});
            if (sender == (Object)Form.btnHistoBar)
            {
                functionResult = ((Form.dgvBars.CurrentRow != null) && (Form.dgvBars.CurrentRow.DataBoundItem is FeedbackFbkCsl_Row) && ((FeedbackFbkCsl_Row)Form.dgvBars.CurrentRow.DataBoundItem).TBH_ID.IsNullOrDbNull() == false);
            }
            if (sender == (Object)Form.btnHistoPart)
            {
                functionResult = ((Form.dgvParts.CurrentRow != null) && (Form.dgvParts.CurrentRow.DataBoundItem is FeedbackFbkCsl_Row) && ((FeedbackFbkCsl_Row)Form.dgvParts.CurrentRow.DataBoundItem).TBH_ID.IsNullOrDbNull() == false);
            }
            if (sender == (Object)Form.btnHistoOperation)
            {
                functionResult = ((Form.dgvOperations.CurrentRow != null) && (Form.dgvOperations.CurrentRow.DataBoundItem is NormeLin.Base.Operation.Operation_Row) && ((NormeLin.Base.Operation.Operation_Row)Form.dgvOperations.CurrentRow.DataBoundItem).TBH_ID.IsNullOrDbNull() == false);
            }
            if (sender == (Object)Form.btnNonConformanceCreate)
            {
                // An empty or missing selection never allows creating a non-conformance.
                if (Form.dgvParts.SelectedRow == null || Form.dgvParts.SelectedRow.Count == 0)
                    return false;

                // Creation is allowed only when every selected row is a FeedbackFbkCsl_Row with
                // MEF_ID above 0 and HAS_FAB_ERROR equal to 0. The first row that fails returns
                // false. For example, the selection {MEF_ID 5 with HAS_FAB_ERROR 0, MEF_ID 0} is
                // denied because of its second row.
                foreach (DataGridViewRow row in Form.dgvParts.SelectedRow)
                {
                    FeedbackFbkCsl_Row current = row.DataBoundItem as FeedbackFbkCsl_Row;

                    if (current != null && current.MEF_ID.ToInt32(0) > 0)
                    {
                        if (current.HAS_FAB_ERROR.ToInt32(0) == 0)
                            continue;
                    }
                    return false;
                }
                return true;
            }

            if (sender == (Object)Form.btnNonConformanceDelete)
            {
                // As with creation, deletion requires a non-empty selection.
                if (Form.dgvParts.SelectedRow == null || Form.dgvParts.SelectedRow.Count == 0)
                    return false;

                // Deletion is the mirror rule: every selected row needs MEF_ID above 0 and
                // HAS_FAB_ERROR exactly 1. A row with HAS_FAB_ERROR 2 blocks both creation and
                // deletion.
                foreach (DataGridViewRow row in Form.dgvParts.SelectedRow)
                {
                    FeedbackFbkCsl_Row current = row.DataBoundItem as FeedbackFbkCsl_Row;

                    if (current == null || current.MEF_ID.ToInt32(0) <= 0 || current.HAS_FAB_ERROR.ToInt32(0) != 1)
                        return false;
                }
                return true;
            }
            return functionResult;
        }

        /// <summary>
        /// Enable checks only that a current row exists. The row type and TBH_ID test lives in
        /// aLoadCharts_HasRight.
        /// </summary>
        private Boolean aLoadCharts_Enable(object sender)
        {
            Boolean functionResult = true;
            Log.WriteLine(LogEventType.Trace, "ActionForm Enable aLoadCharts", new object[] {});
            if (sender == (Object)Form.btnHistoBar)
            {
                functionResult = Form.dgvBars.CurrentRow != null;
            }
            else if (sender == (Object)Form.btnHistoPart)
            {
                functionResult = Form.dgvParts.CurrentRow != null;
            }
            else if (sender == (Object)Form.btnHistoOperation)
            {
                functionResult = Form.dgvOperations.CurrentRow != null;
            }
            return functionResult;
        }

        /// <summary>
        /// Charts 5 and 7 are always attempted. Charts 1, 3, 4 and 6 are added only when the worker
        /// argument is false. A chart is started and waited on only if its event handle exists and
        /// the chart is licensed.
        /// </summary>
        private void bgwLoadCharts_DoWork(object sender, DoWorkEventArgs e)
        {
            //First we load graphics.
            List<WaitHandle> eventHandles = new List<WaitHandle>();
            if (this.eventHandleChart5 != null)
            {
                if (IsGraphic5Licensed())
                {
                    Form.bgwChart5.LoadChart(true);
                    eventHandles.Add(this.eventHandleChart5);
                }
            }
            if (this.eventHandleChart7 != null)
            {
                if (IsGraphic7Licensed())
                {
                    Form.bgwChart7.LoadChart(true);
                    eventHandles.Add(this.eventHandleChart7);
                }
            }
            // The argument must be a boxed bool. A null or non-bool argument makes this cast throw
            // inside the worker.
            if ((bool)e.Argument == false)
            {
                if (this.eventHandleChart1 != null)
                {
                    if (IsGraphic1Licensed())
                    {
                        Form.bgwChart1.LoadChart(true);
                        eventHandles.Add(this.eventHandleChart1);
                    }
                }
                if (this.eventHandleChart3 != null)
                {
                    if (IsGraphic3Licensed())
                    {
                        Form.bgwChart3.LoadChart(true);
                        eventHandles.Add(this.eventHandleChart3);
                    }
                }
                if (this.eventHandleChart4 != null)
                {
                    if (IsGraphic4Licensed())
                    {
                        Form.bgwChart4.LoadChart(true);
                        eventHandles.Add(this.eventHandleChart4);
                    }
                }
                if (this.eventHandleChart6 != null)
                {
                    if (IsGraphic6Licensed())
                    {
                        Form.bgwChart6.LoadChart(true);
                        eventHandles.Add(this.eventHandleChart6);
                    }
                }
            }
            // The count check skips WaitAll when nothing was started, because WaitAll rejects an
            // empty array. The 30000 ms timeout caps the wait at 30 seconds. The result is
            // ignored, so the worker finishes even if some charts never signal.
            if (eventHandles.Count > 0)
            {
                // The field keeps the handles reachable while waiting. RunWorkerCompleted sets it
                // back to null.
                resetEvents = eventHandles.ToArray();
                WaitHandle.WaitAll(resetEvents, 30000);
            }
        }

        /// <summary>
        /// Runs after the wait ends, whether by signal or by timeout. It restores the controls and
        /// stops the wait animation on the workstation filter grid.
        /// </summary>
        private void bgwLoadCharts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableControls(true);
            resetEvents = null;
            Form.dgvWorkstationFilter.EnableWaitAnim = false;

        }

        /// <summary>
        /// Keeps only FABRICATION and MANUAL_FABRICATION rows, groups them by the calendar day of
        /// FFC_DAT_FIN, and sums FFC_PDS into Weight and FFC_RMT1 into Time. For example, two
        /// fabrication rows ending on the same day with FFC_PDS 100 and 50 give one TonnageInfo
        /// with Weight 150. If dtFeedback is null, e.Result stays null.
        /// </summary>
        private void bgwLoadFeedbacks_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.dtFeedback != null)
            {
                e.Result = (from fbk in dtFeedback where fbk.FFC_TYP.ToStringValue(null) == ZalneBex.Enums.FNC_TYPE.FABRICATION || fbk.FFC_TYP.ToStringValue(null) == ZalneBex.Enums.FNC_TYPE.MANUAL_FABRICATION group fbk by fbk.FFC_DAT_FIN.ToDateTime(true).Date into g select new TonnageInfo() { Weight = g.Sum(fbk => fbk.FFC_PDS.ToDouble(0)), Time = g.Sum(fbk => fbk.FFC_RMT1.ToDouble(0)), Date = g.Key }).ToList();
            }
        }

        private void bgwLoadFeedbacks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Form.Invoke runs the chart load on the UI thread and waits for it to finish, so
            // chart 1 is loaded before its handle is signalled below.
            Form.Invoke(new Action(() =>
            {
                if (Form.bgwChart1 != null)
                {
                    if (IsGraphic1Licensed())
                    {
                        Form.bgwChart1.LoadChart(true);
                    }
                }
            }));
            // The handle is set even when the worker failed, so a chart worker waiting on it is
            // released without reaching the 30-second timeout.
            if (this.eventHandleChart1 != null)
                this.eventHandleChart1.Set();
            // The error is reported only after the chart load and the signal, so the wait is
            // already released while the message box is open.
            if (e.Error != null)
            {
                ElnoRa.MessageBox.Show(e.Error.Message, Form.Titre, SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }

    }
}

/*
 * Two modal prompts for the feedback manager. The first builds an empty manual bar table with a
 * single new row and shows a dialog bound to it, the feedback rows and the editing and input
 * settings; on confirmation it saves everything. The second asks the operator to pick assembly
 * GUIDs for a feedback row, then replaces the stored production GUIDs for that row's job. It
 * returns false only when its dialog is cancelled.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        /// <summary>
        /// Prepares a fresh bar row and lets the operator fill it in. On OK the row stays in _currentMonitorBar
        /// and HandleSaveAll runs; on cancel _currentMonitorBar is cleared, so a null _currentMonitorBar means no bar was entered.
        /// </summary>
        private void AskManualBar(List<View_Feedback_Man_Row> rows)
        {
            _monitorBars = Processing_Monitor_Man_Bar_Factory.GetEmptyTable();
            // The row is built from the table's schema and then added to it, so the dialog edits a
            // row already attached to _monitorBars.
            _currentMonitorBar = new Processing_Monitor_Man_Bar_Row(_monitorBars.GetTable());
            _monitorBars.NewRow(_currentMonitorBar);

            using (var form = new FormAskManualBarManager(Context, _currentMonitorBar, rows, _isEditing, _inputOption))
            {
                form.Load();
                if (form.ShowModal(eSlideSide.Bottom) == System.Windows.Forms.DialogResult.OK)
                {
                    HandleSaveAll();
                    return;
                }
                else
                    _currentMonitorBar = null;
            }
        }
        private bool AskAssemblyGuid(View_Feedback_Man_Row row)
        {
            if (row == null)
                throw new ArgumentNullException("DataRow is Null Reference");

            // A quantity that is zero, negative or unparsable becomes 0 or less, so no prompt is
            // shown and the result is true.
            if (row.INPUT_QTY.ToInt32(0) > 0)
            {
                row.RefreshGuidAssemblies();
                // If the refresh finds no assemblies, there is nothing to ask and the result is
                // true.
                if (row.GuidAssemblies.Count > 0)
                {
                    using (var formAsk = new FormAskAssemblyGuidManager(Context, row))
                    {
                        formAsk.Load();

                        if (formAsk.ShowModal(eSlideSide.Bottom) == System.Windows.Forms.DialogResult.OK)
                        {
                            if ((row.CHJ_ID.ToInt32(0) > 0) ||
                                (row.PartialProductionJobId > 0 || row.TrackingToJoinJobId > 0))
                            {
                                if (row.GuidList != null && row.GuidList.Any())
                                {
                                    try
                                    {
                                        int CHJ_ID = -1;
                                        // Job id precedence is CHJ_ID, then
                                        // PartialProductionJobId, then TrackingToJoinJobId. For
                                        // example, CHJ_ID 0 with PartialProductionJobId 12 gives
                                        // 12.
                                        if (row.CHJ_ID.ToInt32(0) > 0)
                                            CHJ_ID = row.CHJ_ID.ToInt32(0);
                                        else if (row.PartialProductionJobId > 0)
                                            CHJ_ID = row.PartialProductionJobId;
                                        else
                                            CHJ_ID = row.TrackingToJoinJobId;

                                        // Existing GUIDs for the job are deleted first, so the
                                        // saved set holds only the current selection.
                                        CheckingProductionGuid_Factory.DeleteByJobId(CHJ_ID);
                                        var rows = CheckingProductionGuid_Factory.SetAssemblyGuids(CHJ_ID, row);
                                        CheckingProductionGuid_Factory.Save(rows);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure is shown to the operator but still ends in
                                        // true, so the caller carries on as if confirmed.
                                        ElnoRa.MessageBox.Show(ex);
                                    }
                                }
                            }

                            return true;
                        }
                        else
                            return false;
                    }
                }
            }

            return true;
        }
    }
}

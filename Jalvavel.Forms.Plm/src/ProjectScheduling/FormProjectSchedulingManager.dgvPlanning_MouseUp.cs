/*
 * Sets which context buttons the planning grid offers after a mouse-up, based on the first
 * selected cell's row type and column name. All nine buttons are hidden first, then each branch
 * turns back on only those that apply to summary rows, project rows or any other row. In debug
 * mode, with a single progress-monitor cell selected, it can also show the row's debug text or the
 * feedback table's debug query in a message box.
 */
using Jalvavel.Forms.Data;
using aps = Jalvavel.UIResources.SP_Message_01;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    /// <summary>
    /// Gestionnaire pour la planification 
    /// </summary>
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Rightmouse
        /// </summary>

        private void dgvPlanning_MouseUp(object sender, MouseEventArgs e)
        {
            // With no selection the method returns before the reset below, so the buttons keep
            // whatever visibility they already had.
            if (Form.dgvPlanning.SelectedCells.Count == 0)
                return;

            // Only the first selected cell drives the decisions, even when several cells are
            // selected.
            var rowIndex = Form.dgvPlanning.SelectedCells[0].RowIndex;

            String sColumnName = Form.dgvPlanning.SelectedCells[0].OwningColumn.Name;

            // Hiding everything first lets each branch below switch on only the buttons it needs.
            Form.btnPostponeScheduling.Visible = false;
            Form.btnDeleteProjectFbkPrd.Visible = false;
            Form.btnDefaultValue.Visible = false;
            Form.btnGoToFirstWeek.Visible = false;
            Form.btnBackToDefault.Visible = false;
            Form.btnPeriodStart.Visible = false;
            Form.btnPeriodEnd.Visible = false;
            Form.btnDetail.Visible = false;
            Form.btnFilter.Visible = false;

            if (Form.dgvPlanning.Rows[rowIndex].DataBoundItem is SchedulingSummaryRow)
            {
                if (sColumnName.Contains(aps.sScheduling))
                    Form.btnDefaultValue.Visible = true;
                // Filter is offered on summary rows only while the synthesis toggle is unchecked.
                Form.btnFilter.Visible = !Form.btnSynthesis.Checked;
            }
            else
            {
                if (Form.dgvPlanning.Rows[rowIndex].DataBoundItem is SchedulingProjectRow)
                {
                    Form.btnPostponeScheduling.Visible = true;
                    Form.btnDeleteProjectFbkPrd.Visible = true;
                    if (Form.btnSynthesis.Checked == false)
                    {
                        // Period buttons need both non-synthesis mode and a period start or end
                        // column with a real value; a null or empty cell leaves both hidden.
                        if (sColumnName == aps.sPeriodEnd || sColumnName == aps.sPeriodStart)
                        {
                            var value = Form.dgvPlanning.SelectedCells[0].Value;
                            if (value != null && !String.IsNullOrEmpty(value.ToString()))
                            {
                                Form.btnPeriodStart.Visible = true;
                                Form.btnPeriodEnd.Visible = true;
                            }
                        }
                    }
                    // This check does not depend on synthesis mode, so on the sEngRage column only
                    // the period-start button may appear even when synthesis is checked.
                    if (sColumnName == aps.sEngRage)
                        Form.btnPeriodStart.Visible = true;
                    Form.btnDetail.Visible = true;
                }
                else
                {
                    // This branch covers every row type other than summary and project rows.
                    if (sColumnName == aps.sNumPrj)
                        Form.btnPostponeScheduling.Visible = true;
                    Form.btnGoToFirstWeek.Visible = true;
                    Form.btnBackToDefault.Visible = true;
                }
            }

            // Debug output needs exactly one selected cell and the debug setting to be active.
            if (Form.dgvPlanning.SelectedCells.Count == 1 && IsDebugInfoRequired())
            {
                if (Form.dgvPlanning.SelectedCells[0] is ProgressMonitorCell)
                {
                    // Any exception raised while gathering debug text is discarded silently.
                    try
                    {
                        if (Form.dgvPlanning.Rows[rowIndex].DataBoundItem != null)
                        {
                            // The as cast yields null for other row types, which then fall through
                            // to the column check.
                            var rowSelected = (Form.dgvPlanning.Rows[rowIndex].DataBoundItem as SchedulingFeedbackTypeRow);
                            if (rowSelected != null && rowSelected.DebugString.Length > 0)
                            {
                                ElnoRa.MessageBox.Show(rowSelected.DebugString, aps.sDebug, ValvoNia.Base.Enums.SP_Message_Image.Developer, rowSelected.DebugString, null);
                                // Returning here keeps the table query below from being shown as a
                                // second box.
                                return;
                            }
                        }


                        // Columns whose data property name contains "ENG0" show the feedback
                        // table's debug query instead.
                        if (Form.dgvPlanning.Columns[Form.dgvPlanning.SelectedCells[0].ColumnIndex].DataPropertyName.Contains("ENG0"))
                        {
                            ElnoRa.MessageBox.Show(_fbkTypPrdScdTable.DebugQuery, aps.sDebug, ValvoNia.Base.Enums.SP_Message_Image.Developer, _fbkTypPrdScdTable.DebugQuery, null);
                        }

                    }
                    catch { }
                }
            }
        }
      
    }
}

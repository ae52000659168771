/*
 * Handles navigation and filtering on the planning grid of the project scheduling manager.
 * Form_BindingStarting moves the current cell to a row matched by id, and the timeline buttons
 * turn the selected project cell into a week that the timeline toolbar jumps to. Clicks on the
 * Reason column go first to ManageSummaryRowCellClick, which toggles a feedback-type filter kept
 * in _filterFeedbackTypeId, _filterPropertyValue and _dataGridViewContext; other clicks go on to
 * ProcessSchedulingAreaCellSelectEvents. Filtering first calls ForceUserToSave and continues only
 * once tsBtnCancel is disabled, then ApplyFilter shows or hides each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm.ProjectScheduling;

public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
{
    /// <summary>
    /// Does nothing when Id or ColIndex is -1. PropertyName picks the row kind searched: ID matches
    /// project rows and FDB_TYP_ID matches summary rows. The first matching row gets the current
    /// cell in column ColIndex, and the search stops there.
    /// </summary>
    private void Form_BindingStarting(SingleFeedbackData e)
    {
        if (e.Id == -1) return;
        if (e.ColIndex == -1) return;
        foreach (DataGridViewRow row in Form.dgvPlanning.Rows)
        {
            if (row.DataBoundItem is SchedulingProjectRow projectSchedulingRow)
            {
                if (e.PropertyName == nameof(SchedulingProjectRow.ID))
                {
                    if (projectSchedulingRow.ID.ToInt32() == e.Id)
                    {
                        Form.dgvPlanning.CurrentCell = row.Cells[e.ColIndex];
                        return;
                    }
                }
            }
            if (row.DataBoundItem is SchedulingSummaryRow projectSchedulingRow1)
            {
                if (e.PropertyName == nameof(SchedulingSummaryRow.FDB_TYP_ID))
                {
                    if (projectSchedulingRow1.FDB_TYP_ID.ToInt32() == e.Id)
                    {
                        Form.dgvPlanning.CurrentCell = row.Cells[e.ColIndex];
                        return;
                    }
                }
            }
        }
    }
    private void OnTimelineViewFirstDate(object sender, EventArgs e)
    {
        var filaDataInicial = GetWeekNumberCell(true);
        if (filaDataInicial != null) Form.timeLineViewToolBar.SelectedDate = filaDataInicial.FirstDate;
    }
    private void OnTimelineViewLastDate(object sender, EventArgs e)
    {
        var filaDataFinal = GetWeekNumberCell(false);
        if (filaDataFinal != null) Form.timeLineViewToolBar.SelectedDate = filaDataFinal.FirstDate;
    }
    /// <summary>
    /// Returns null when no cell is selected or the selected row is not a project row. With first
    /// set, the week depends on the column: StartWeek, FEEDBACK_WEEK_MIN converted as an int, or
    /// COM_FIN_PROD parsed as a date. Any other column leaves the default, so callers get null and
    /// skip the toolbar update. With first false, only StartWeek maps to EndWeek, and every other
    /// column uses FEEDBACK_WEEK_MAX.
    /// </summary>
    private WeekNumber GetWeekNumberCell(bool first)
    {
        if(Form.dgvPlanning.SelectedCells.Count==0) return null;
        // Only the first selected cell is considered, even when several cells are selected.
        var rowIndex = Form.dgvPlanning.SelectedCells[0].RowIndex;
        WeekNumber semanaTmp = default(WeekNumber);
        SchedulingProjectRow projeto = default(SchedulingProjectRow);
        projeto = Form.dgvPlanning.Rows[rowIndex].DataBoundItem as SchedulingProjectRow;
        if (projeto == null) return null;
        var colName = Form.dgvPlanning.SelectedCells[0].OwningColumn.Name;
        if (first)
        {
            if (colName == "StartWeek")
                semanaTmp = projeto.StartWeek;
            else if (colName == "FEEDBACK_WEEK_MIN")
                semanaTmp = WeekNumber.GetWeekNumber(projeto.FEEDBACK_WEEK_MIN.ToInt32());
            else if (colName == "COM_FIN_PROD" && projeto.COM_FIN_PROD != DBNull.Value && DateTime.TryParse(projeto.COM_FIN_PROD.ToString(), out var data_tmp))
                semanaTmp = WeekNumber.GetWeekNumber(data_tmp);
        }
        else
        {
            if (colName == "StartWeek")
                semanaTmp = projeto.EndWeek;
            else
                semanaTmp = WeekNumber.GetWeekNumber(projeto.FEEDBACK_WEEK_MAX.ToInt32());
        }
        return semanaTmp;
    }
    /// <summary>
    /// Header clicks (row -1) are ignored. On a summary row, a Reason click is handled by
    /// ManageSummaryRowCellClick, which returns false, so the scheduling-area handler is skipped.
    /// </summary>
    private void dgvPlanning_CellMouseClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex == -1) return;
        if (Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(ProjectSchedulingRow.Reason))
        {
            if (ManageSummaryRowCellClick(e) == false) return;
        }
        ProcessSchedulingAreaCellSelectEvents(sender, e);
    }
    /// <summary>
    /// Replays the selected cell as if it had been clicked, through the summary-row toggle only.
    /// </summary>
    private void BtnLinhaCima_Click(object sender, EventArgs e)
    {
        if(Form.dgvPlanning.SelectedCells.Count>0)
        {
            var celula = Form.dgvPlanning.SelectedCells[0];
            ManageSummaryRowCellClick(new(celula.ColumnIndex, celula.RowIndex));
        }
    }
    /// <summary>
    /// Replays the selected cell through the scheduling-area handler, bypassing the summary-row
    /// toggle.
    /// </summary>
    private void btnLinhaBaixo_Click(object sender, EventArgs e)
    {
        if (Form.dgvPlanning.SelectedCells.Count > 0)
        {
            var celula = Form.dgvPlanning.SelectedCells[0];
            ProcessSchedulingAreaCellSelectEvents(sender, new(celula.ColumnIndex, celula.RowIndex));
        }
    }
    /// <summary>
    /// If edits are still pending after ForceUserToSave, the filter dialog is not shown. When the
    /// dialog closes with OK, the apply button is checked and the filter is re-run.
    /// </summary>
    private void BtnFilter_Click(object sender, EventArgs e)
    {
        if (Form.tsBtnCancel.Enabled)
            ForceUserToSave();
        if (Form.tsBtnCancel.Enabled == false)
        {
            using FormConfigureProjectSchedulingFilterManager fcpsfm = new(_dalProjectTable, _projectSchedulingFilter);
            fcpsfm.Load();
            if (fcpsfm.ShowDialog() == DialogResult.OK)
            {
                if (Form.btnApplyFilter.Checked == false) Form.btnApplyFilter.Checked = true;
                CarregaProjetosNaGrelha(sender, new());
            }
        }
    }

    /// <summary>
    /// Filters only when no edits remain pending; otherwise btnApplyFilter.Checked is flipped
    /// instead.
    /// </summary>
    private void CarregaProjetosNaGrelha(object sender, EventArgs e)
    {
        if (Form.tsBtnCancel.Enabled)
            ForceUserToSave();
        if (Form.tsBtnCancel.Enabled == false)
        {
            ApplyFilter();
        }
        else
        {
            Form.btnApplyFilter.Checked = !Form.btnApplyFilter.Checked;
        }
    }
    /// <summary>
    /// Does nothing while _projectSchedulingFilter is null. First collects (plan management level,
    /// project id) pairs from _dtLoad for projects in ProjectList; an empty ProjectList admits
    /// every project.
    /// </summary>
    private void ApplyFilter()
    {
        if(_projectSchedulingFilter != null){
            List<(int comPlanMgt, int proId)> projetosNaoBloqueados = new();
            foreach (var rowItem in _dtLoad.AsEnumerable())
            {
                if (_projectSchedulingFilter.ProjectList.Contains(rowItem[Feedback_TypeRow.PRO_REF].ToInt32()) || _projectSchedulingFilter.ProjectList.Count == 0)
                    projetosNaoBloqueados.Add((rowItem[PlanManagement_Level_Table.COM_PLAN_MGT_LVL].ToInt32(), rowItem[Project_Table.COL_I_ID].ToInt32()));
            }
            // projectNode is not reset per row. SchedulingFeedbackTypeRow rows leave it unchanged,
            // so they take the visibility of the last row evaluated before them.
            bool projectNode = false;

            foreach (DataGridViewRow dgrItem in Form.dgvPlanning.Rows)
            {
                if (dgrItem.DataBoundItem is SchedulingProjectRow schedulingRow)
                {
                    if (projetosNaoBloqueados.Contains((schedulingRow.COM_PLAN_MGT_LVL.ToInt32(), schedulingRow.ID.ToInt32())))
                    {
                        // With neither date set, the row passes. Otherwise a missing bound becomes
                        // MinValue or MaxValue, and COM_FIN_PROD must lie inclusively between
                        // them. For example, with a start of 1 March and no end, a project
                        // finishing 15 March passes, and one with no COM_FIN_PROD fails.
                        projectNode = _projectSchedulingFilter.StarDate == null && _projectSchedulingFilter.EndDate == null;
                        if (projectNode == false)
                        {
                            var projectStart = _projectSchedulingFilter.StarDate == null ? DateTime.MinValue : _projectSchedulingFilter.StarDate.Value;

                            var projectEnd = _projectSchedulingFilter.EndDate == null ? DateTime.MaxValue : _projectSchedulingFilter.EndDate.Value;

                            projectNode = schedulingRow.COM_FIN_PROD != null && schedulingRow.COM_FIN_PROD != DBNull.Value && (schedulingRow.COM_FIN_PROD.ToDateTime() >= projectStart && schedulingRow.COM_FIN_PROD.ToDateTime() <= projectEnd);
                        }
                        // The Scheduled option additionally requires a positive
                        // ScheduledTimeSeconds.
                        if (projectNode && _projectSchedulingFilter.Scheduled)
                            projectNode = schedulingRow.ScheduledTimeSeconds.ToLong() > 0;
                    }
                    else
                    {
                        projectNode = false;
                    }
                }
                else if (dgrItem.DataBoundItem is not SchedulingFeedbackTypeRow)
                {
                    // Summary, space and other non-project rows always pass the filter.
                    projectNode = true;
                }

                // A row about to be hidden cannot keep the current cell, so it moves to row 0 in
                // the same column first.
                if (Form.btnApplyFilter.Checked && !projectNode && Form.dgvPlanning.CurrentCell.RowIndex == dgrItem.Index)
                    Form.dgvPlanning.CurrentCell = Form.dgvPlanning.Rows[0].Cells[Form.dgvPlanning.CurrentCell.ColumnIndex];
                // Unchecking btnApplyFilter makes every row visible again.
                dgrItem.Visible = projectNode || !Form.btnApplyFilter.Checked;
            }
        }
    }
    private void OnProjectFilter_Click(object sender, EventArgs e)
    {
        FilterProjects();
    }

    /// <summary>
    /// Returns true, letting the caller continue, when the row is not a summary row. On a summary
    /// row, a click with no active filter stores the row's FDB_TYP_ID. If the column is a value
    /// column (ending in Material, Pkg, Nesting, VALUE_EUR or VALUE_USD, or starting with VALUE),
    /// its property name is also stored. A later click on any summary row clears the filter.
    /// </summary>
    private bool ManageSummaryRowCellClick(DataGridViewCellEventArgs e)
    {
        string colName;
        if (e.RowIndex >= 0 && Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingSummaryRow schedulingSummary)
        {
            if (_filterFeedbackTypeId == -1)
            {
                _filterFeedbackTypeId = schedulingSummary.FDB_TYP_ID.ToInt32();
                colName = Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName;
                if(colName.EndsWith("Material") || 
                    colName.EndsWith("Pkg") ||
                    colName.EndsWith("Nesting") ||
                    colName.StartsWith("VALUE") ||
                    colName.EndsWith("VALUE_EUR") ||
                    colName.EndsWith("VALUE_USD"))
                {
                    _filterPropertyValue = colName;
                    _dataGridViewContext.FilterPropertyValue = _filterPropertyValue;
                }
                else
                    _dataGridViewContext.FilterPropertyValue = "";
            }
            else
            {
                _filterFeedbackTypeId = -1;
                _filterPropertyValue = "";
            }
            foreach (DataGridViewRow itemLinha in Form.dgvPlanning.Rows)
            {
                // Only the first SpaceRow receives the filter id.
                if (itemLinha.DataBoundItem is SpaceRow schedulingSpace)
                {
                    schedulingSpace.FDB_TYP_ID = _filterFeedbackTypeId;
                    break;
                }
            }
            // Builds a filter expression such as " FDB_TYP_ID = 7" for an id of 7, or an empty
            // string when cleared.
            if (_filterFeedbackTypeId == -1) _dataGridViewContext.FilterFeedbackType = "";
            else _dataGridViewContext.FilterFeedbackType = $" {nameof(SchedulingSummaryRow.FDB_TYP_ID)} = {_filterFeedbackTypeId}";
            // Freezes the leading block of summary and space rows and stops at the first row of
            // another kind. Space rows get height _verticalSpacing.
            foreach (DataGridViewRow dgrLinhaItem in Form.dgvPlanning.Rows)
            {
                if ((dgrLinhaItem.DataBoundItem is SchedulingSummaryRow || dgrLinhaItem.DataBoundItem is SpaceRow) == false) break;
                dgrLinhaItem.Frozen = true;
                if (dgrLinhaItem.DataBoundItem is SpaceRow) dgrLinhaItem.Height = _verticalSpacing;
            }
            // false tells the caller the click has been consumed.
            return false;
        }
        return true;
    }
}

/*
 * Formats, paints and builds the context menu for the planning grid, and handles changes of the
 * planning period. Cell formatting turns a column's data property name into a number and uses
 * reflection to read a property with that number from the bound row as the cell's tooltip. Custom
 * painting fills the header cell of space rows and of one named column header with
 * _currentCellColor. It also draws thicker lines around the column whose Tag equals
 * _currentWeekNumber and at the left edge of the next week's column. The popup handler and the
 * summary-cost handler both read the first selected cell and turn its column name into a week
 * index. The popup handler then sets which menu buttons are visible and cancels the menu when
 * nothing is left to show.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using DlhSoft.Windows.Controls;
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;




namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Sets a cell's tooltip from a numbered property of the bound row. The column's
        /// DataPropertyName is turned into a number by GetColumnByHeaderText, and that number is
        /// added to a fixed prefix to give the property name. The lookup uses the row's runtime
        /// type, so each SchedulingBaseRow subclass can expose its own numbered properties.
        /// </summary>
        private void RowsForScheduling_CellFormatting(NormeLinGridViewCellFormattingEventArgs e, SchedulingBaseRow row)
        {
            String propertyName = Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName;
            int dayIndex = GetColumnByHeaderText(propertyName);

            DataGridViewCell dgvSpCell =
              Form.dgvPlanning.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Short circuit on day or no support of tooltips

            for (; ; )
            {
                // The for loop runs once, and each break ends it early, so the tooltip is set only
                // when every check below passes. GetProperty returns null when the runtime type
                // has no public property with that name.
                PropertyInfo noPropertyInfo = row.GetType().GetProperty(global::aps.aicm(276962) + dayIndex.ToString());
                if (noPropertyInfo == null) break;
                // A number of zero or less never gives a tooltip, even if a property with that
                // suffix exists. This includes the -1 that GetColumnByHeaderText returns when
                // nothing matches.
                if (dayIndex <= 0) break;
                var displayFor = noPropertyInfo.GetValue(row);
                // A null property value leaves the cell's earlier tooltip and e.FormattingApplied
                // as they were.
                if (displayFor != null)
                {
                    dgvSpCell.ToolTipText = displayFor.ToString();
                    e.FormattingApplied = true;
                }
                break;
            }
        }
        // Extracts the number held in a column's property name.
        private int GetColumnByHeaderText(string propertyName)
        {
            // -1 is returned for a null or empty name and for a name that matches neither pattern.
            int foundIndex = -1;
            if (!string.IsNullOrEmpty(propertyName))
            {
                // When the first pattern matches, only its capture group 1 is parsed. Int32.Parse
                // throws if the captured text is not a valid Int32 or is out of its range.
                Match match = Regex.Match(propertyName, global::aps.aicm(276540));
                if (match.Success)
                {
                    foundIndex = Int32.Parse(match.Groups[1].Value);
                }
                else
                {
                    match = Regex.Match(propertyName, global::aps.aicm(276496));
                    if (match.Success)
                    {
                        // In this fallback the whole matched text (group 0) is parsed, not a
                        // group.
                        foundIndex = Int32.Parse(match.Groups[0].Value);
                    }
                }
            }

            return foundIndex;
        }
        /// <summary>
        /// When e.Handled is set, the grid skips its default painting of that cell. Otherwise the
        /// handler only adds lines to the cell, or paints nothing and lets the default painting
        /// run.
        /// </summary>
        private void DGV_F_OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            const int CELL_BORDER_SPACE = 1;

            // A negative column index means the row header cell. Only header cells of rows bound
            // to SpaceRow are custom-filled; every other row header returns without setting
            // Handled.
            if (e.ColumnIndex < 0) // RowHeader
            {
                // Row index 0 and the column-header row (-1) are left out here.
                if (e.RowIndex > 0)
                {
                    if (Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SpaceRow)
                    {
                        // The order matters: background first, then the colour fill over it, then
                        // the content on top, so the header text stays visible above the fill.
                        e.PaintBackground(e.ClipBounds, false);
                        using (SolidBrush gridBrush = new SolidBrush(this._currentCellColor))
                        {
                            e.Graphics.FillRectangle(gridBrush, e.CellBounds);
                        }

                        e.PaintContent(e.ClipBounds);
                        e.Handled = true;
                    }
                }
                return;
            }
            // columnWeekNumber stays -1 when the column Tag is null. TryParse sets it to 0 when
            // the Tag text is not an integer.
            int columnWeekNumber = -1;
            int borderWidthOffset = 2;
            for (; ; )
            {
                bool isCurrentWeekcolumn = (Form.dgvPlanning.Columns[e.ColumnIndex].Tag != null
                                            && Int32.TryParse(Form.dgvPlanning.Columns[e.ColumnIndex].Tag.ToString(), out columnWeekNumber)
                                            && columnWeekNumber == this._currentWeekNumber);
                // The width is 1 for normal columns and 1 + 2 = 3 for the current week's column.
                int borderWidth = CELL_BORDER_SPACE;
                if (isCurrentWeekcolumn) borderWidth += borderWidthOffset;
                Pen gridLinePen = new Pen(_currentCellColor, borderWidth);
                Rectangle cellBounds = e.CellBounds;
                // Shrinking by one pixel keeps Right and Bottom inside this cell rather than on
                // the first pixel of the next cell.
                cellBounds.Width -= 1;
                cellBounds.Height -= 1;
                string headerText = Form.dgvPlanning.Columns[e.ColumnIndex].Name;
                // horizontal
                if (isCurrentWeekcolumn)
                {
                    // The top and bottom lines are set in by CELL_BORDER_SPACE and are drawn on
                    // every row of the current week's column.
                    e.Graphics.DrawLine(gridLinePen, cellBounds.Left, cellBounds.Top + CELL_BORDER_SPACE, cellBounds.Right, cellBounds.Top + CELL_BORDER_SPACE);
                    e.Graphics.DrawLine(gridLinePen, cellBounds.Left, cellBounds.Bottom - CELL_BORDER_SPACE, cellBounds.Right, cellBounds.Bottom - CELL_BORDER_SPACE);
                    // vertical
                    if (headerText.StartsWith(global::aps.aicm(276505)))
                    {
                        // draw left grid
                        e.Graphics.DrawLine(gridLinePen, cellBounds.Left, cellBounds.Top - borderWidth, cellBounds.Left, cellBounds.Bottom);
                    }
                    // Which column gets the right edge depends on btnSubContracting. When the
                    // button is hidden, columns whose names start with one prefix get the line;
                    // when it is visible, a different prefix is used.
                    if (headerText.StartsWith(global::aps.aicm(313206)) && !Form.btnSubContracting.Visible)
                    {
                        // draw right grid
                        e.Graphics.DrawLine(gridLinePen, cellBounds.Right, cellBounds.Top - borderWidth, cellBounds.Right, cellBounds.Bottom);
                    }
                    if (headerText.StartsWith(global::aps.aicm(313155)) && Form.btnSubContracting.Visible)
                    {
                        // draw right grid
                        e.Graphics.DrawLine(gridLinePen, cellBounds.Right, cellBounds.Top - borderWidth, cellBounds.Right, cellBounds.Bottom);
                    }
                }
                else
                {
                    // For the column one week after the current one, the line is drawn borderWidth
                    // pixels left of the cell's left edge. For example, with borderWidth 1 + 2 = 3
                    // and a Left of 200, the line is at x = 197. The return stops the named-header
                    // fill below from ever running for that week's columns.
                    if (columnWeekNumber == this._currentWeekNumber + 1)
                    {
                        if (headerText.StartsWith(global::aps.aicm(276505)))
                        {
                            borderWidth += borderWidthOffset;
                            for (; ; )
                            {
                                // left column and defined grid line color
                                gridLinePen = new Pen(_currentCellColor, borderWidth);
                                e.Graphics.DrawLine(gridLinePen, cellBounds.Left - borderWidth, cellBounds.Top - borderWidth, cellBounds.Left - borderWidth, cellBounds.Bottom);
                                break;
                            }
                        }
                        return;
                    }
                    // column header
                    if (e.RowIndex == -1 && Form.dgvPlanning.Columns[e.ColumnIndex].Name == global::aps.aicm(313258))
                    {
                        // ensure background is painted - incl. header style
                        e.PaintBackground(e.ClipBounds, false);
                        using (SolidBrush gridBrush = new SolidBrush(this._currentCellColor))
                        {
                            e.Graphics.FillRectangle(gridBrush, e.CellBounds);
                        }
                        // force to paint content
                        e.PaintContent(e.ClipBounds);
                        // Handled stops the default header painting, which would otherwise paint
                        // over the fill.
                        e.Handled = true;
                        return;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Validate commits any pending cell edit before the save check. If ForceUserToSave returns
        /// false and the toolbar date has changed, the date is put back to _lastPlanDate and
        /// nothing else happens. If it returns true, the synthesis toggle is cleared, the new date
        /// is stored and tur is called.
        /// </summary>
        private void OnPeriodRemPlanning_Click(object sender, EventArgs e)
        {
            this.Form.Validate();
            if (!ForceUserToSave())
            {
                if (this.Form.timeLineViewToolBar.SelectedDate != this._lastPlanDate)
                {
                    this.Form.timeLineViewToolBar.SelectedDate = this._lastPlanDate;
                    return;
                }
            }
            else
            {
                Form.btnSynthesis.Checked = false;
                this._lastPlanDate = this.Form.timeLineViewToolBar.SelectedDate;
                this.tur();
            }
        }
        private void OnCalendar_PeriodRemPlanning_Click(object sender, EventArgs e)
        {
            // Sends calendar clicks through the same save check with a new EventArgs.
            OnPeriodRemPlanning_Click(sender, new EventArgs());
        }
        /// <summary>
        /// Needs at least one selected cell, because SelectedCells[0] is read first. The steps run
        /// in order and later steps can overwrite e.Cancel. For example, the date check can clear
        /// Cancel, but the final check still cancels if every button is hidden.
        /// </summary>
        private void cmGrid_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            int rowModelShow = Form.dgvPlanning.SelectedCells[0].RowIndex;
            string colunmMonth = Form.dgvPlanning.SelectedCells[0].OwningColumn.DataPropertyName;
            for (; ; )
            {
                if (Form.btnBackToDefault.Visible)
                {
                    SchedulingFeedbackTypeRow feedbackRow = Form.dgvPlanning.Rows[rowModelShow].DataBoundItem as SchedulingFeedbackTypeRow;
                    if (feedbackRow != null && (colunmMonth.Contains(global::aps.aicm(312588)) || colunmMonth.Contains(global::aps.aicm(312746))))
                    {
                        // Indexes 0 to 3 map to column names built as prefix + (i + 1) + suffix. A
                        // column numbered 2 with the first suffix reads RealDurIsNull[1]. The
                        // button is shown only when that flag is false; when no name matches, its
                        // visibility stays as it is.
                        for (int i = 0; i < 4; i++)
                        {
                            if (colunmMonth == global::aps.aicm(312764)+(i+1).ToString()+ global::aps.aicm(312588))
                            {
                                Form.btnBackToDefault.Visible = !feedbackRow.RealDurIsNull[i];
                            }
                            else if (colunmMonth == global::aps.aicm(312764) + (i + 1).ToString() + global::aps.aicm(312746))
                            {
                                Form.btnBackToDefault.Visible = !feedbackRow.SubDurIsNull[i];
                            }
                        }
                    }
                    else
                    {
                        Form.btnBackToDefault.Visible = false;
                    }
                }
                // The menu is cancelled over space rows and summary rows while either of these
                // buttons is visible.
                if ((Form.btnBackToDefault.Visible || Form.btnGoToFirstWeek.Visible)
                   && (Form.dgvPlanning.Rows[rowModelShow].DataBoundItem is SpaceRow
                   || Form.dgvPlanning.Rows[rowModelShow].DataBoundItem is SchedulingSummaryRow
                   || !Form.btnGoToFirstWeek.Visible && !Form.btnBackToDefault.Visible)) e.Cancel = true;
                break;
            }
            if (!Form.btnBackToDefault.Visible)
            {
                for (; ; )
                {
                    if (Form.btnGoToFirstWeek.Visible) break;
                    // When ttu is null, the menu is cancelled. A visible btnGoToFirstWeek ends
                    // this block before that check.
                    if (ttu == null)
                    {
                        e.Cancel = true;
                        break;
                    }

                    string colunmMonthName = Form.dgvPlanning.SelectedCells[0].OwningColumn.Name;

                    // For this named column, only a project row's COM_FIN_PROD decides the result.
                    // The menu opens when the value parses to a date other than DateTime.MinValue
                    // and is cancelled when it is null, cannot be parsed, or is MinValue. Rows of
                    // other types go on to the week check.
                    if (colunmMonthName == global::aps.aicm(312766))
                    {
                        SchedulingProjectRow row = Form.dgvPlanning.Rows[rowModelShow]
                            .DataBoundItem as SchedulingProjectRow;
                        if (row != null)
                        {
                            if (row.COM_FIN_PROD != null)
                            {
                                if (DateTime.TryParse(row.COM_FIN_PROD.ToString(),
                                    out DateTime comFinProd))
                                {
                                    if (comFinProd != DateTime.MinValue)
                                    {
                                        e.Cancel = false;
                                        break;
                                    }

                                    e.Cancel = true;
                                    break;
                                }
                            }

                            e.Cancel = true;
                            break;
                        }
                    }

                    // The week index is the number formed by all digits in the column name, minus
                    // the week number of _selectedDate. For example, digits "12" with current week
                    // 10 give index 2, so IsDefaultValue[2] is read. Columns before the current
                    // week give a negative index and are skipped.
                    var currentWeekNumber = WeekNumber
                        .GetWeekNumber(WeekNumber.GetWeekNumber(_selectedDate).UniversalNumber).Number;
                    string intCurrentWeek = new string((colunmMonthName.ToCharArray()
                        .Where(c => char.IsDigit(c)).ToArray()));

                    int weekIndex = -1;
                    if (intCurrentWeek.ToInt32(0) > 0)
                    {
                        weekIndex = intCurrentWeek.ToInt32(0) - currentWeekNumber;
                    }

                    if (weekIndex > -1)
                    {
                        SchedulingSummaryRow row =
                            Form.dgvPlanning.Rows[rowModelShow].DataBoundItem as SchedulingSummaryRow;
                        if (row != null)
                        {
                            // When that week already holds its default value, btnDefaultValue is
                            // hidden. The menu is then cancelled unless btnFilter is visible.
                            if (row.IsDefaultValue[weekIndex])
                            {
                                Form.btnDefaultValue.Visible = false;
                                e.Cancel = !Form.btnFilter.Visible;
                            }
                        }
                    }
                    break;
                }

            }

            // This check runs whenever btnDefaultValue is still visible, including when
            // btnBackToDefault being visible skipped the block above. A null ttu cancels the menu
            // here as well.
            if (Form.btnDefaultValue.Visible)
            {
                for (; ;)
                {
                    if (ttu != null)
                    {
                        // Get week number & week index for "summary row cost" planning month week column.
                        string columnMonthName = Form.dgvPlanning.SelectedCells[0].OwningColumn.Name;

                        var currentWeekNumber = WeekNumber
                            .GetWeekNumber(WeekNumber.GetWeekNumber(_selectedDate).UniversalNumber).Number;
                        string intCurrentWeek = new string((columnMonthName.ToCharArray()
                            .Where(c => char.IsDigit(c)).ToArray()));
                        int weekIndex = -1;
                        if (intCurrentWeek.ToInt32(0) > 0)
                        {
                            weekIndex = intCurrentWeek.ToInt32(0) - currentWeekNumber;
                        }

                        if (weekIndex > -1)
                        {
                            SchedulingSummaryRow row =
                                Form.dgvPlanning.Rows[rowModelShow].DataBoundItem as SchedulingSummaryRow;
                            if (row != null)
                            {
                                if (row.IsDefaultValue[weekIndex])
                                {
                                    Form.btnDefaultValue.Visible = false;
                                    e.Cancel = !Form.btnFilter.Visible;
                                }
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    break;
                }
            }
            // If every listed button ends up hidden, the menu is cancelled whatever the earlier
            // steps decided.
            if (!Form.btnBackToDefault.Visible && !Form.btnDefaultValue.Visible
                && !Form.btnDeleteProjectFbkPrd.Visible && !Form.btnGoToFirstWeek.Visible
                && !Form.btnPostponeScheduling.Visible && !Form.btnPeriodStart.Visible
                && !Form.btnDetail.Visible && !Form.btnFilter.Visible)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Finds the week index the same way as the popup handler, by taking the column name's
        /// digits minus the current week number. It resets that week of a summary row to its
        /// default only when the week is not already default. Other row types, columns before the
        /// current week, and names whose digits give no positive number leave the row as it is.
        /// </summary>
        private void onShowSummaryCostForMonth(object sender, EventArgs e)
        {
            int rowModelShow = Form.dgvPlanning.SelectedCells[0].RowIndex;
            string monthDisplayed = Form.dgvPlanning.SelectedCells[0].OwningColumn.Name;
            var currentWeekNumber = WeekNumber.GetWeekNumber(WeekNumber.GetWeekNumber(_selectedDate).UniversalNumber).Number;
            char[] digitWeekNumber = monthDisplayed.ToCharArray();
            string intCurrentWeek = new string((digitWeekNumber.Where(c => char.IsDigit(c)).ToArray()));
            int weekIndex = -1;
            if (intCurrentWeek.ToInt32(0) > 0) weekIndex = intCurrentWeek.ToInt32(0) - currentWeekNumber;
            if (weekIndex > -1)
            {
                SchedulingSummaryRow row = Form.dgvPlanning.Rows[rowModelShow].DataBoundItem as SchedulingSummaryRow;
                if (row != null)
                {
                    if (!row.IsDefaultValue[weekIndex])
                    {
                        row.SetDefaultValue(weekIndex);
                    }
                }
            }
        }
    }
}

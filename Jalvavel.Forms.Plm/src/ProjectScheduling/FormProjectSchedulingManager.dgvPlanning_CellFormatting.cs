/*
 * Formats each planning grid cell as it is painted. It chooses background, foreground, font and
 * tooltip from the type of the row's bound item and from the column's name or bound property. The
 * checks run top to bottom, and a later block can overwrite a colour or tooltip that an earlier
 * one set, so their order decides what shows. Apart from the final column test, only the
 * late-feedback check on the planned date returns early. State read along the way includes the
 * feedback tables, the current cell colour, the filter fields and the synthesis toggle button.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        #region DataGridView event Handlers
        /// <summary>
        /// e.RowIndex and e.ColumnIndex index Rows and Columns directly with no bounds check, so
        /// the handler expects data-cell coordinates, not the -1 used for header cells.
        /// </summary>
        private void dgvPlanning_CellFormatting(
          object sender,
          NormeLinGridViewCellFormattingEventArgs e)
        {
          DataGridViewCell c1 = this.Form.dgvPlanning.Rows[e.RowIndex].Cells[e.ColumnIndex];
          // Any later assignment to ToolTipText in this handler replaces this debug text.
          if (IsDebugInfoRequired())
            c1.ToolTipText = string.Format("RowType : {0} Column name : {1}", this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem?.GetType(), this.Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName);
          // Planned dates show as short dates, and FormattingApplied tells the grid not to convert
          // the value itself.
          if (this.Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "PlannedAt" && e.Value != null && e.Value is DateTime w)
          {
            e.FormattingApplied = true;
            e.Value = w.ToShortDateString();
            SchedulingProjectRow schedulingProjectRow = this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem as SchedulingProjectRow;
            if (schedulingProjectRow != null && !schedulingProjectRow.SceId.IsNullOrDbNull())
            {
              // Picks the most recent feedback record with the same SCE_ID as the bound project
              // row, by descending Date.
              NormeLin.Plm.Feedback.FbkTypPrdScd.FbkTypPrdScd_Row fbkTypPrdScd_Row = this._fbkTypPrdScdTable.Where(f => object.Equals(f.SCE_ID, schedulingProjectRow.SceId)).OrderByDescending(f => f.Date).FirstOrDefault();
              // Example: planned on the 10th and latest feedback on the 12th gives a red cell. The
              // early return keeps every later block from repainting that cell.
              if (fbkTypPrdScd_Row != null && fbkTypPrdScd_Row.Date > w)
              {
                e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Red.Normal;
                return;
              }
            }
          }
          if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SpaceRow spaceRow)
          {
            // Spacer rows take the current cell colour first, and only the listed column families
            // are then delegated.
            e.CellStyle.BackColor = this._currentCellColor;
            string columnName = this.Form.dgvPlanning.Columns[e.ColumnIndex].Name;
            if (columnName.StartsWith("Item") || columnName.StartsWith("Up") || columnName.StartsWith("Before") || columnName.StartsWith("Down") || columnName.StartsWith("After") || columnName.StartsWith("Synthesis") || columnName.StartsWith("Matrix"))
              this.RowsForScheduling_CellFormatting(e, spaceRow);
          }
          else if (this.form.dgvPlanning.Columns[e.ColumnIndex].Name.StartsWith("Item") || this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingProjectRow)
          {
            // Darkens the existing background by 10 on each RGB channel, so (240,240,240) becomes
            // (230,230,230). Color.FromArgb rejects negative components, so this relies on every
            // channel being at least 10.
            Color backColor = e.CellStyle.BackColor;
            e.CellStyle.BackColor = Color.FromArgb(backColor.A, backColor.R - 10, backColor.G - 10, backColor.B - 10);
            bool isServiceColumn = this.Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "ServiceName" || this.Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "ServiceDsg";
            // In synthesis mode, service name and designation cells get a time-per-weight tooltip
            // instead of any earlier one.
            if (this.Form.btnSynthesis.Checked && isServiceColumn)
            {
              SchedulingProjectRow synthesisRow = this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem as SchedulingProjectRow;
              if (synthesisRow != null)
              {
                double a = synthesisRow.EstimatedTime.ToDouble();
                // Only the Hours format mode divides the estimate by 3600. In other modes the raw
                // value is used, but the label still reads "h".
                if (ValvoNia.Base.Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Hours)
                  a /= 3600.0;
                double num1 = synthesisRow.ItemsWeight.ToDouble(1.0);
                string str = "kg";
                if (ValvoNia.Base.Param.Unite == Unite.Imperial)
                {
                  num1 = new UnitConverter()
                  {
                    SP_Type = MeasurementType.Poids,
                    SP_Unite = Unite.Imperial
                  }.SetValDouble(num1);
                  str = "lb";
                }
                DataGridViewCell dataGridViewCell = c1;
                // Example: 7200 in Hours mode gives 2. A weight of 500 gives 0.5, and 2 / 0.5
                // rounded to one decimal shows as "4 h / kg".
                double num2 = ValvoNia.Base.Tools.Math.Round(a / (num1 / 1000.0), 1, false);
                string str1 = num2.ToString();
                dataGridViewCell.ToolTipText = str1 + " h / " + str;
                e.FormattingApplied = true;
              }
            }
            // These two columns take their tooltip text ready-made from the bound project row.
            if (this.form.dgvPlanning.Columns[e.ColumnIndex].Name == "ServiceTimeLabel")
            {
              if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingProjectRow timeLabelRow)
                c1.ToolTipText = timeLabelRow.ScheduledTimeToolTip;
            }
            else if (this.form.dgvPlanning.Columns[e.ColumnIndex].Name == "LMM_DUR")
            {
              if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingProjectRow durationRow && durationRow.LMM_DUR_TOOLTIP != null)
                c1.ToolTipText = durationRow.LMM_DUR_TOOLTIP.ToString();
            }
          }
          if (c1.Value != null && this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem != null)
          {
            // These are suffix tests, so they overlap. "Up2WeekExceded" sets flag1 and flag4, and
            // "Up2RealisedWeekExceded" sets flag1, flag4 and flag5.
            bool flag1 = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("Exceded");
            bool flag2 = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("Normal");
            bool flag3 = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("Delta");
            bool flag4 = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("WeekExceded");
            bool flag5 = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("RealisedWeekExceded");
            int week = -1;
            // For an "Up" column, the week index is the digit right after the "Up", minus one. For
            // example, "Up3Normal" gives index 2. Other columns keep -1, and indexing the per-week
            // arrays with -1 would throw.
            if (this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.StartsWith("Up"))
              week = this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.Substring(2, 1).ToInt32() - 1;
            if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingSummaryRow summaryRow)
            {
              if (flag1)
              {
                // A default value for that week shows in italics. Otherwise the value is bold when
                // the row index is below the feedback type count and the value is above -1.
                if (summaryRow.IsDefaultValue[week])
                {
                  Font font = new Font(e.CellStyle.Font, FontStyle.Italic);
                  e.CellStyle.Font = font;
                }
                else if (e.RowIndex < this._feedbackTypeTable.Count && c1.Value.ToDouble() > -1.0)
                {
                  Font font = new Font(e.CellStyle.Font, FontStyle.Bold);
                  e.CellStyle.Font = font;
                }
              }
              if (flag2)
              {
                // An exceeded week turns the cell red with white text, and the tooltip shows the
                // exceeded duration, read in seconds. Without an overrun, the tooltip is cleared,
                // which also drops the debug text.
                if (summaryRow.UsedTimeExceeded[week])
                {
                  TimeSpan time = TimeSpan.FromSeconds(summaryRow.GetUseTimeExceededDelta(week));
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Red.Normal;
                  e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                  c1.ToolTipText = ValvoNia.Base.Traduction.TradWord("Délai dépassé") + " : " + Helper.GetDurationFromOptionForToolTip(time);
                }
                else
                  c1.ToolTipText = string.Empty;
              }
              if (flag3 && summaryRow.UsedTimeExceeded[week])
              {
                e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Red.Normal;
                e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
              }
              if (flag4)
              {
                if (summaryRow.RealisedTimeExceeded[week])
                {
                  TimeSpan time = TimeSpan.FromSeconds(summaryRow.GetWeekExceededRealisedTimeDelta(week));
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Red.Normal;
                  e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                  c1.ToolTipText = ValvoNia.Base.Traduction.TradWord("Délai dépassé") + " : " + Helper.GetDurationFromOptionForToolTip(time);
                }
                else
                  c1.ToolTipText = string.Empty;
              }
            }
            if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingProjectRow projectRow)
            {
              if (this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "Ninc" || this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "Nym" || this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "Dnl" || this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "Dsl")
              {
                // The four identity columns turn green when the work is fully scheduled. Outside
                // synthesis mode, it scans up to five following rows while they are feedback type
                // rows and fails on the first unscheduled one. With no such rows, the check stays
                // true. In synthesis mode, it needs a positive estimate and IsAllScheduled.
                bool flag6 = true;
                if (!this.Form.btnSynthesis.Checked)
                {
                  for (int index = 1; index <= 5 && this.Form.dgvPlanning.Rows.Count > e.RowIndex + index; ++index)
                  {
                    if (!(this.Form.dgvPlanning.Rows[e.RowIndex + index].DataBoundItem is SchedulingFeedbackTypeRow nextRow))
                      break;
                    if (!nextRow.IsScheduled)
                    {
                      flag6 = false;
                      break;
                    }
                  }
                }
                else
                  flag6 = projectRow.EstimatedTime.ToDouble() > 0.0 && projectRow.IsAllScheduled;
                if (flag6)
                {
                  e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Green.Light;
                }
              }
              else
              {
                // Reads the row's "TimeChangedUp" cell by column name, so that column must exist.
                // When it holds text, non-zero weekly Normal values are shown bold on a pale
                // green-grey background.
                object obj = this.form.dgvPlanning.Rows[e.RowIndex].Cells["TimeChangedUp"].Value;
                if (!string.IsNullOrEmpty(obj != null ? obj.ToString() : null) && this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.StartsWith("Up") && this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName.EndsWith("Normal") && e.Value.ToInt32() != 0)
                {
                  e.CellStyle.BackColor = Color.FromArgb(209, 224, 221);
                  Font font = new Font(e.CellStyle.Font, FontStyle.Bold);
                  e.CellStyle.Font = font;
                  e.FormattingApplied = true;
                }
              }
            }
            if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingFeedbackTypeRow feedbackTypeRow)
            {
              if (this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "ServiceName")
              {
                // On the service name, a scheduled feedback type is green. Time scheduled with no
                // positive estimate is red.
                if (feedbackTypeRow.IsScheduled)
                {
                  e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Green.Light;
                }
                else if (feedbackTypeRow.EstimatedTimeSeconds.ToDouble(0.0) <= 0.0 && feedbackTypeRow.ScheduledTimeSeconds > 0.0)
                {
                  e.CellStyle.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Red.Normal;
                }
              }
              // Missing durations for the week show in italics. Because a RealisedWeekExceded
              // column also sets flag4, RealDurIsNull is checked before SubDurIsNull.
              if (flag4 && feedbackTypeRow.RealDurIsNull[week])
              {
                Font font = new Font(e.CellStyle.Font, FontStyle.Italic);
                e.CellStyle.Font = font;
              }
              else if (flag5 && feedbackTypeRow.SubDurIsNull[week])
              {
                Font font = new Font(e.CellStyle.Font, FontStyle.Italic);
                e.CellStyle.Font = font;
              }
              else if (flag2 && c1.Value.ToDouble() > 0.0)
              {
                // DateTime.MinValue from GetParentFinProd means there is no parent end date, so
                // the overrun test is skipped.
                DateTime minValue = feedbackTypeRow.GetParentFinProd();
                bool flag7 = false;
                if (minValue != DateTime.MinValue)
                  flag7 = feedbackTypeRow.WeekNumber[week].FirstDate > minValue;
                // A week whose first date falls after the parent's end date is painted red with
                // that date in the tooltip. Otherwise the cell is orange when a filter is active
                // and names this property, and pale green-grey when it does not.
                if (flag7)
                {
                  e.CellStyle.BackColor = Color.Red;
                  c1.ToolTipText = ValvoNia.Base.Traduction.TradWord("Date de réalisation du parent dépassée") + " : " + minValue.ToShortDateString();
                }
                else if (this._filterFeedbackTypeId != -1 && !string.IsNullOrEmpty(this._filterPropertyValue) && this.form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == this._filterPropertyValue)
                  e.CellStyle.BackColor = ValvoNia.UI.Constants.Colors.Orange.Normal;
                else
                  e.CellStyle.BackColor = Color.FromArgb(209, 224, 221);
              }
            }
          }
          // Item columns are handled last and overwrite earlier backgrounds. For base rows, the
          // shown value is blanked before delegating.
          if (this.Form.dgvPlanning.Columns[e.ColumnIndex].Name.StartsWith("Item"))
          {
            if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingBaseRow baseRow)
            {
              e.Value = "";
              this.RowsForScheduling_CellFormatting(e, baseRow);
            }
            if (this.Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SpaceRow)
              e.CellStyle.BackColor = this._currentCellColor;
            else
              e.CellStyle.BackColor = ValvoNia.UI.Variables.ColorTable.DataGridView.ColumnHeaderNormalBackground.Start;
          }
          // Every column other than FuturEvoDate keeps what the earlier blocks set. FuturEvoDate
          // always ends with the current cell colour.
          if (!this.Form.dgvPlanning.Columns[e.ColumnIndex].Name.Equals("FuturEvoDate"))
            return;
          e.CellStyle.BackColor = this._currentCellColor;
        }
        #endregion
    }
}

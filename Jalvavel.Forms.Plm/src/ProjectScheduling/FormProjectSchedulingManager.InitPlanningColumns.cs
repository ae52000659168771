/*
 * Builds the column layout of the planning grid and moves schedule rows between weeks.
 * InitPlanningColumns rebuilds dgvPlanning from scratch: first a frozen block of task, feedback,
 * duration, progress and gap columns, then one header column plus seven duration columns for each
 * of four weeks taken from _weekOfMonth, with the current week shown in bold. ShiftScheduleRows
 * moves rows of _fbkTypPrdScdTable to a week found by an offset, replacing each row with a copy
 * while the table's primary key is suspended. GetWeekFirstDate turns a year and week pair into
 * that week's first date through WeekNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Traduction = ValvoNia.Base.Traduction;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Clearing first means a repeat call rebuilds the same layout instead of appending to the
        /// previous one. The method reads _feedbackTypeTable, _verticalSpacing, _weekOfMonth and
        /// _currentWeekNumber, so these must be set before it runs.
        /// </summary>
        private void InitPlanningColumns()
        {
            // efface les colonnes
            Form.dgvPlanning.Columns.Clear();

            // ajoute la colonne 
            var column = SP_DataGridViewColumn.AddTextBoxColumn("ETYPECODE", "ETYPECODE_LINK", true);
            // The first column is frozen at once; the loop after the gap column freezes the rest
            // of the fixed block as well.
            column.Width = 240;
            column.Frozen = true;
            Form.dgvPlanning.Columns.Add(column);

            // ajoute la colonne 
            column = SP_DataGridViewColumn.AddTextBoxColumn("FDB_C", "ETYPECODE_LINK");
            column.HeaderText = Traduction.TradWord("CODE_SIMPLE");
            column.Width = 80;
            Form.dgvPlanning.Columns.Add(column);

            // ajoute la colonne 
            var column1 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("FEEDBACK", "FDB_C_LABEL", "FEEDBACK_LINK", _feedbackTypeTable);
            column1.HeaderText = Traduction.TradWord("FEEDBACK");
            // The cell binds to FDB_ID, while the column itself is built with _feedbackTypeTable
            // as its lookup source.
            column1.DataPropertyName = "FDB_ID";
            // In debug mode the bound field name is appended to the tooltip, so the data member
            // behind a cell can be seen; the same pattern repeats for the duration columns below.
            if (IsDebugInfoRequired())
            {
                column1.ToolTipText += @"FDB_ID";
            }

            column1.Width = 80;
            Form.dgvPlanning.Columns.Add(column1);

            // durée estimée
            column = SP_DataGridViewColumn.AddTextBoxColumn("FBP_DUR", "DURATION_LABEL");
            column.HeaderText = Traduction.TradWord("ESTIM");
            column.DataPropertyName = "FBP_DUR";
            Helper.SetTooltipPlanTimeEntryFormatMode(column);
            if (IsDebugInfoRequired())
            {
                column.ToolTipText += @"DURATION_LABEL";
            }

            // Names such as COL_DUR, COL_REALDUR and COL_TOP_RESTE let these columns be found in
            // Columns by name, independent of their translated headers.
            column.Name = "COL_DUR";
            column.Width = 70;
            Form.dgvPlanning.Columns.Add(column);

            // durée réelle
            column = SP_DataGridViewColumn.AddTextBoxColumn("FBP_REAL_DUR", "REAL_DURATION_LABEL");
            column.HeaderText = Traduction.TradWord("REEL");
            column.DataPropertyName = "FBP_REAL_DUR";
            Helper.SetTooltipPlanTimeEntryFormatMode(column);
            if (IsDebugInfoRequired())
            {
                column.ToolTipText += @"FBP_REAL_DUR";
            }

            column.Name = "COL_REALDUR";
            column.Width = 70;
            Form.dgvPlanning.Columns.Add(column);

            // durée sous réelle
            column = SP_DataGridViewColumn.AddTextBoxColumn("FBP_DUR_SUB", "ETYPECODE_LINK");
            column.HeaderText = Traduction.TradWord("SOUS_REEL");
            column.DataPropertyName = "FBP_DUR_SUB";
            Helper.SetTooltipPlanTimeEntryFormatMode(column);
            if (IsDebugInfoRequired())
            {
                column.ToolTipText += @"FBP_DUR_SUB";
            }

            column.Name = "COL_REALDURSUB";
            column.Width = 70;
            Form.dgvPlanning.Columns.Add(column);

            // durée restante
            column = SP_DataGridViewColumn.AddTextBoxColumn("TOP_RESTE", "TOP_RESTE_LABEL");
            column.HeaderText = Traduction.TradWord("RESTE");
            column.Name = "COL_TOP_RESTE";
            column.DataPropertyName = "TOP_RESTE";
            Helper.SetTooltipPlanTimeEntryFormatMode(column);
            if (IsDebugInfoRequired())
            {
                column.ToolTipText += @"TOP_RESTE";
            }

            column.Width = 70;
            Form.dgvPlanning.Columns.Add(column);

            // ajout DurationWorked 
            column = SP_DataGridViewColumn.AddTextBoxColumn("FBP_DUR_SUB", "ETYPECODE_LINK");
            column.HeaderText = Traduction.TradWord("COL_WORKED");
            column.Name = "FBP_DUR_WORKED";
            column.DataPropertyName = "FBP_DUR_WORKED";
            Helper.SetTooltipPlanTimeEntryFormatMode(column);
            if (IsDebugInfoRequired())
            {
                column.ToolTipText += @"FBP_DUR_WORKED";
            }

            column.Width = 70;
            Form.dgvPlanning.Columns.Add(column);

            // Ajoute la colonne d'état d'avancement
            var columnProgressBar = new ProgressMonitorColumn();
            columnProgressBar.DataPropertyName = "FBP_PROGRESS_FINISH";
            // The progress column takes two bindings: DataPropertyName is FBP_PROGRESS_FINISH and
            // ProgressDataPropertyName is COL_PROGRESS.
            columnProgressBar.ProgressDataPropertyName = "COL_PROGRESS";
            columnProgressBar.Name = "COL_PROGRESS";
            columnProgressBar.HeaderText = Traduction.TradWord("COL_PROGRESS");
            columnProgressBar.Width = 80;
            Form.dgvPlanning.Columns.Add(columnProgressBar);

            // colonne de marge
            column = SP_DataGridViewColumn.AddTextBoxColumn("", "");
            // The gap column has no header text and a fixed width of _verticalSpacing that can't
            // be resized or auto-sized, so it keeps a constant space as the last fixed column
            // before the week columns.
            column.DataPropertyName = "GAP";
            column.Name = "COL_GAP";
            column.MinimumWidth = _verticalSpacing;
            column.Width = _verticalSpacing;
            column.Resizable = DataGridViewTriState.False;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Form.dgvPlanning.Columns.Add(column);

            // on gèle les colonnes fixes
            for (int i = 0; i < Form.dgvPlanning.Columns.Count; i++)
            {
                Form.dgvPlanning.Columns[i].Frozen = true;
            }

            // Exactly four weeks are laid out, read by position from _weekOfMonth, whose key
            // supplies the week number and whose value supplies the tooltip text; with fewer than
            // four entries ElementAt throws ArgumentOutOfRangeException. Each week adds one header
            // column bound to FBP_1 to FBP_4 plus seven duration columns, 32 columns in all.
            for (int i = 0; i < 4; i++)
            {
                var col = new DataGridViewTextBoxColumn();
                col.Name = "FBP_PERIOD_DUR" + _weekOfMonth.ElementAt(i).Key.Number;
                col.DataPropertyName = "FBP_" + (i + 1);
                col.HeaderText = _weekOfMonth.ElementAt(i).Key.Number.ToString();
                col.ToolTipText = _weekOfMonth.ElementAt(i).Value;
                col.Tag = _weekOfMonth.ElementAt(i).Key.Number;
                // The current week is set apart by a width of 30 instead of 25 and a bold header.
                if (_weekOfMonth.ElementAt(i).Key.Number == _currentWeekNumber)
                {
                    col.Width = 30;
                    col.HeaderCell.Style.Font = new Font(Form.dgvPlanning.Font, FontStyle.Bold);
                }
                else
                {
                    col.Width = 25;
                }

                Form.dgvPlanning.Columns.Add(col);

                // Ajouter les colonnes de durée
                string[] colNames = {
                    "COL_FBP_TYP_NAME",
                    "SOUS_REEL",
                    "TOP_RESTE_LABEL",
                    "FBP_DUR_WORKED_LABEL",
                    "COL_WORKED",
                    "FBP_DUR_SUB",
                    "COL_STATUS_NAME"
                    };

                // Each name serves both as the translation key for the header and as the selector
                // of the binding below. The fifth argument is true only for FBP_DUR_WORKED_LABEL,
                // and the last argument is true only for TOP_RESTE_LABEL.
                foreach (var colName in colNames)
                {
                    Helper.AddColumnDuration(
                                             Form.dgvPlanning,
                                             Traduction.TradWord(colName),
                                             "FBP_DURATION",
                                             "COL_DURATION",
                                             colName == colNames[3],
                                             false,
                                             colName == colNames[2]);

                    // Each duration column is added under the temporary name COL_DURATION and then
                    // looked up by that name. Every branch below gives it a final name, so the
                    // next pass finds the newly added column and not an earlier one. A new entry
                    // in colNames needs its own branch here, or its column keeps COL_DURATION and
                    // later lookups return it instead.
                    var durationColumn = Form.dgvPlanning.Columns["COL_DURATION"];
                    durationColumn.ToolTipText = Traduction.TradWord(colName) + Environment.NewLine
                                                 + _weekOfMonth.ElementAt(i).Value;
                    durationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    durationColumn.Resizable = DataGridViewTriState.False;
                    Helper.SetTooltipPlanTimeEntryFormatMode(durationColumn);
                    durationColumn.Width = 65;

                    // Most bindings are nested paths into the week's item. For week index 0, for
                    // example, SOUS_REEL binds to FBP_1.FBP_REAL_DUR, and the column is named
                    // FBP_REAL_DUR followed by the week number.
                    if (colName == colNames[0])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".COL_FBP_TYP_NAME";
                        durationColumn.Name = "COL_FBP_TYP_NAME" + _weekOfMonth.ElementAt(i).Key.Number;
                    }
                    else if (colName == colNames[1])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".FBP_REAL_DUR";
                        durationColumn.Name = "FBP_REAL_DUR" + _weekOfMonth.ElementAt(i).Key.Number;
                    }
                    else if (colName == colNames[2])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".TOP_RESTE";
                        durationColumn.Name = "TOP_RESTE_LABEL" + _weekOfMonth.ElementAt(i).Key.Number;
                    }
                    else if (colName == colNames[3])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".FBP_DUR_WORKED_LABEL";
                        durationColumn.Name = "FBP_DUR_WORKED_LABEL" + _weekOfMonth.ElementAt(i).Key.Number;
                    }
                    else if (colName == colNames[4])
                    {
                        // Unlike the other branches, COL_WORKED binds to a flat member, FBP_DUR1
                        // to FBP_DUR4, and is named by the week's position rather than by its
                        // number.
                        durationColumn.DataPropertyName = "FBP_DUR" + (i + 1);
                        durationColumn.Name = "FBP_DUR" + (i + 1);
                    }
                    else if (colName == colNames[5])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".FBP_DUR_SUB";
                        durationColumn.Name = "FBP_DUR_SUB" + _weekOfMonth.ElementAt(i).Key.Number;
                    }
                    else if (colName == colNames[6])
                    {
                        durationColumn.DataPropertyName = @"FBP_" + (i + 1) + @".COL_STATUS_NAME";
                        durationColumn.Name = "COL_STATUS_NAME" + _weekOfMonth.ElementAt(i).Key.Number;
                    }

                    // Tag carries the week number, the same value as on the week's header column.
                    durationColumn.Tag = _weekOfMonth.ElementAt(i).Key.Number;
                    if (_weekOfMonth.ElementAt(i).Key.Number == _currentWeekNumber)
                    {
                        durationColumn.HeaderCell.Style.Font = new Font(Form.dgvPlanning.Font, FontStyle.Bold);
                    }

                    if (IsDebugInfoRequired())
                    {
                        durationColumn.ToolTipText = durationColumn.ToolTipText + Environment.NewLine + Environment.NewLine
                                                     + durationColumn.DataPropertyName;
                    }
                }
            }

            // Sorting is turned off for every column, fixed and weekly alike.
            foreach (var dataGridViewColumn in Form.dgvPlanning.Columns)
            {
                ((DataGridViewColumn)dataGridViewColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Moves each given row by weekOffset weeks. For each row it adds a copy with the same
        /// FDB_TYP_ID and SCE_ID on the target week, copies the durations and the day, and removes
        /// the original. It returns true when at least one row was moved; an empty list returns
        /// false and leaves the rows unchanged. Each row's (year, week) pair must be a key of
        /// weekNumbers, or the lookup throws KeyNotFoundException.
        /// </summary>
        private bool ShiftScheduleRows(List<FbkTypPrdScd_Row> rows, Dictionary<Tuple<int, int>, WeekNumber> weekNumbers, int weekOffset)
        {
            DataColumn[] key = null;
            // The primary key is dropped for the length of the loop, so copies and originals can
            // exist side by side while key values overlap. It is put back afterwards only if the
            // table had one.
            if (_fbkTypPrdScdTable.GetDataTable().PrimaryKey != null && _fbkTypPrdScdTable.GetDataTable().PrimaryKey.Length > 0)
            {
                key = _fbkTypPrdScdTable.GetDataTable().PrimaryKey;
                _fbkTypPrdScdTable.GetDataTable().PrimaryKey = null;
            }

            var isShifted = false;
            foreach (var row in rows)
            {
                // Year and week are read with ToInt32(0) to build the tuple key. The WeekNumber
                // returned by GetNext supplies both the new year and the new week number.
                var nextWeekNumber = weekNumbers[new Tuple<int, int>(row.FBP_YEAR.ToInt32(0), row.FBP_WEEK.ToInt32(0))].GetNext(weekOffset);
                var lineUpdate = new FbkTypPrdScd_Row(_fbkTypPrdScdTable.GetDataTable())
                                     {
                                         FDB_TYP_ID = row.FDB_TYP_ID,
                                         SCE_ID = row.SCE_ID
                                     };
                // The new row is registered while it holds only FDB_TYP_ID and SCE_ID; the week
                // and the values are set afterwards. Only the fields listed here are copied, so no
                // other column of the original reaches the new row.
                _fbkTypPrdScdTable.NewRow(lineUpdate);
                lineUpdate.FBP_YEAR = nextWeekNumber.Year;
                lineUpdate.FBP_WEEK = nextWeekNumber.Number;
                lineUpdate.FBP_DUR = row.FBP_DUR;
                lineUpdate.FBP_DAY = row.FBP_DAY;
                lineUpdate.FBP_REAL_DUR = row.FBP_REAL_DUR;
                lineUpdate.FBP_DUR_SUB = row.FBP_DUR_SUB;
                // The original is removed only after its values have been copied into the new row.
                _fbkTypPrdScdTable.Remove(row);

                isShifted = true;
            }

            // Restoring the key checks uniqueness again: if the moved rows leave duplicate key
            // values, setting PrimaryKey throws ArgumentException.
            if (key != null)
            {
                _fbkTypPrdScdTable.GetDataTable().PrimaryKey = key;
            }

            return isShifted;
        }

        private DateTime GetWeekFirstDate(int year, int week)
        {
            // WeekNumber.GetWeekNumber takes the week first and the year second, the reverse of
            // this method's parameter order.
            var weekNumber = WeekNumber.GetWeekNumber(week, year);

            return weekNumber.FirstDate;
        }
    }
}

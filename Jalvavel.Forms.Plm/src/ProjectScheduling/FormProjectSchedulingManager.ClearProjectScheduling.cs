/*
 * Handlers for actions on the selected row of the planning grid: clearing a project's feedback
 * rows, moving the timeline to the earliest scheduled week, resetting one duration cell,
 * postponing a project's schedule to a chosen date, and refreshing the grid when data loads late.
 * Each handler reads the first selected cell of form.dgvPlanning and branches on whether its row
 * is bound to a SchedulingProjectRow or a SchedulingFeedbackTypeRow. Feedback rows are tied to
 * their project row by equal SceId values. The project and feedback-type tables, the schedule
 * table _fbkTypPrdScdTable, _lastPlanDate and reapplySynthesis are shared with the rest of the
 * manager.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Job;
using NormeLin.Plm.Job_Fbk_Typ;
using NormeLin.Plm.Phase_Fbk_Typ;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectScheduling {
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling> {
        /// <summary>
        /// Acts only when the first selected cell lies on a project row. It counts that project's
        /// feedback types in the table for its planning level, gathers up to that many grid
        /// feedback rows with the same SceId and calls DeleteAll on each. If any call reports a
        /// deletion, the project's weeks are recomputed and the grid is repainted.
        /// </summary>
        private void ClearProjectScheduling(object sender, EventArgs e) {
            DataGridViewSelectedCellCollection cells = form.dgvPlanning.SelectedCells;

            if(cells.Count > 0) {
                bool deleted = false;
                var projectRow = form.dgvPlanning.Rows[cells[0].RowIndex].DataBoundItem as SchedulingProjectRow;
                if(projectRow is object) {
                    int feedbackCount = 0;
                    // Each planning level has its own feedback-type table, filtered by the
                    // project's ID. Any other level leaves feedbackCount at 0, so no rows are
                    // gathered and nothing is deleted.
                    switch(projectRow.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>()) {
                        case PlanProjectType.Project: {
                            feedbackCount = _projectFbkTypTable.Select(global::aps.aicm(315033) + projectRow.ID.ToInt32(0).ToString()).Length;
                            break;
                        }
                        case PlanProjectType.Drawing: {
                            feedbackCount = _drawingFbkTypTable.Select(global::aps.aicm(314346) + projectRow.ID.ToInt32(0).ToString()).Length;
                            break;
                        }
                        case PlanProjectType.Phase: {
                            feedbackCount = _phaseFbkTypTable.Select(global::aps.aicm(313887) + projectRow.ID.ToInt32(0).ToString()).Length;
                            break;
                        }
                        case PlanProjectType.Job: {
                            feedbackCount = _jobFbkTypTable.Select(global::aps.aicm(313961) + projectRow.ID.ToInt32(0).ToString()).Length;
                            break;
                        }
                    }

                    var feedbackRows = new List<SchedulingFeedbackTypeRow>();
                    foreach(DataGridViewRow row in form.dgvPlanning.Rows) {
                        // feedbackCount caps how many rows are gathered. With a count of 3, only
                        // the first three matching feedback rows in grid order are taken, and
                        // later rows are skipped.
                        if(feedbackCount > 0) {
                            var feedbackRow = row.DataBoundItem as SchedulingFeedbackTypeRow;
                            if(feedbackRow is object && feedbackRow.SceId.ToInt32(0) == projectRow.SceId.ToInt32(0)) {
                                feedbackRows.Add(feedbackRow);
                                feedbackCount--;
                            }
                        }
                    }

                    foreach(var feedbackRow in feedbackRows) {
                        // DeleteAll is evaluated before the OR, so every gathered row is deleted
                        // even after one has returned true. Swapping the operands would
                        // short-circuit and skip the remaining rows.
                        deleted = feedbackRow.DeleteAll() || deleted;
                    }

                    if(deleted) {
                        projectRow.SetWeeks();
                        form.dgvPlanning.Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Filters schedule rows by feedback type and SceId when a feedback row is selected, or by
        /// SceId alone when a project row is selected. A row of any other kind leaves schedules
        /// null, so the timeline does not move.
        /// </summary>
        private void GoToFirstScheduledWeek(object sender, EventArgs e) {
            int rowIndex = form.dgvPlanning.SelectedCells[0].RowIndex;
            FbkTypPrdScd_Row[] schedules = null;

            if(form.dgvPlanning.Rows[rowIndex].DataBoundItem is SchedulingFeedbackTypeRow feedbackRow) {
                schedules = _fbkTypPrdScdTable.Select(global::aps.aicm(313995) + feedbackRow.FDB_TYP_ID.ToInt32(0).ToString() + global::aps.aicm(314012) + feedbackRow.SceId.ToInt32(0).ToString());
            }
            else
            if(form.dgvPlanning.Rows[rowIndex].DataBoundItem is SchedulingProjectRow projectRow) {
                schedules = _fbkTypPrdScdTable.Select(global::aps.aicm(314091) + projectRow.SceId.ToInt32(0).ToString());
            }

            if(schedules is object) {
                if(schedules.Length > 0) {
                    FbkTypPrdScd_Row firstSchedule = null;

                    // Both bounds start at int.MaxValue, so the first qualifying schedule always
                    // replaces them. The year is compared before the week, so year Y week 50 is
                    // earlier than year Y+1 week 2.
                    int firstYear = int.MaxValue;
                    int firstWeek = int.MaxValue;
                    foreach(FbkTypPrdScd_Row schedule in schedules) {
                        // Only schedules with a duration above zero can be chosen as the first
                        // week.
                        if(schedule.FBP_DUR.ToInt32(0) > 0) {
                            int year = schedule.FBP_YEAR.ToInt32(0);
                            int week = schedule.FBP_WEEK.ToInt32(0);

                            if(year < firstYear || (year == firstYear && week < firstWeek)) {
                                firstYear = year;
                                firstWeek = week;
                                firstSchedule = schedule;
                            }
                        }
                    }

                    // When no schedule has a positive duration, firstSchedule stays null and the
                    // selected date is left unchanged.
                    if(firstSchedule is object) {
                        DateTime firstDate = GetWeekFirstDate(week: firstSchedule.FBP_WEEK.ToInt32(0), year: firstSchedule.FBP_YEAR.ToInt32(0));
                        form.timeLineViewToolBar.SelectedDate = firstDate;
                    }
                }
            }
        }

        /// <summary>
        /// The suffix of the column's DataPropertyName decides whether the real or the sub duration
        /// is reset. The full property name is passed on so the row can tell which column to clear.
        /// </summary>
        private void ResetSelectedDuration(object sender, EventArgs e) {
            if(form.dgvPlanning.SelectedCells.Count > 0) {
                if(form.dgvPlanning.SelectedCells[0].OwningRow.DataBoundItem is SchedulingFeedbackTypeRow feedbackRow) {
                    if(form.dgvPlanning.SelectedCells[0].OwningColumn.DataPropertyName.EndsWith(global::aps.aicm(313663))) {
                        feedbackRow.ResetRealDur(form.dgvPlanning.SelectedCells[0].OwningColumn.DataPropertyName);
                    }
                    else {
                        feedbackRow.ResetSubDur(form.dgvPlanning.SelectedCells[0].OwningColumn.DataPropertyName);
                    }

                    form.dgvPlanning.Refresh();
                }
            }
        }

        /// <summary>
        /// Resolves the project row, directly or through a selected feedback row. It then asks the
        /// user for a target date, counts the weeks from the earliest scheduled week to that date
        /// and passes that offset to ShiftScheduleRows.
        /// </summary>
        private void PostponeScheduling(object sender, EventArgs e) {
            // Stays -1 when a project row is selected directly. That value then goes into the
            // schedule filter below.
            int feedbackTypeId = -1;
            SchedulingProjectRow projectRow;
            DataGridViewSelectedCellCollection cells = form.dgvPlanning.SelectedCells;

            if(cells.Count > 0) {
                projectRow = form.dgvPlanning.Rows[cells[0].RowIndex].DataBoundItem as SchedulingProjectRow;

                if(projectRow is null) {
                    if(form.dgvPlanning.Rows[cells[0].RowIndex].DataBoundItem is SchedulingFeedbackTypeRow feedbackRow) {
                        feedbackTypeId = feedbackRow.FDB_TYP_ID.ToInt32(0);
                        // For a feedback row, the SCE_ID of the first matching schedule row is
                        // used to find the project row in the grid that carries the same SceId.
                        int sceId = _fbkTypPrdScdTable.Select(global::aps.aicm(313727) + feedbackTypeId.ToString() + global::aps.aicm(313430) + feedbackRow.SceId.ToInt32(0).ToString())[0].SCE_ID.ToInt32(0);
                        projectRow = form.dgvPlanning.Rows.Cast<DataGridViewRow>()
                                                          .Where(row => row.DataBoundItem != null)
                                                          .Select(row => row.DataBoundItem as SchedulingProjectRow)
                                                          .FirstOrDefault(row => row != null && row.SceId.ToInt32(0) == sceId);
                    }
                }

                // Nothing happens when no project row can be resolved.
                if(projectRow is null) { return; }

                int feedbackCount = 0;

                switch(projectRow.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>()) {
                    case PlanProjectType.Project: {
                        feedbackCount = _projectFbkTypTable.Select(global::aps.aicm(313509) + projectRow.ID.ToInt32(0).ToString()).Length;
                        break;
                    }
                    case PlanProjectType.Drawing: {
                        feedbackCount = _drawingFbkTypTable.Select(global::aps.aicm(313519) + projectRow.ID.ToInt32(0).ToString()).Length;
                        break;
                    }
                    case PlanProjectType.Phase: {
                        feedbackCount = _phaseFbkTypTable.Select(global::aps.aicm(313477) + projectRow.ID.ToInt32(0).ToString()).Length;
                        break;
                    }
                    case PlanProjectType.Job: {
                        feedbackCount = _jobFbkTypTable.Select(global::aps.aicm(317192) + projectRow.ID.ToInt32(0).ToString()).Length;
                        break;
                    }
                }
                // Sorting by year and then week puts the earliest scheduled week first. The week
                // walk below starts from that week.
                var query = from item in _fbkTypPrdScdTable.Select(global::aps.aicm(317209) + projectRow.SceId.ToInt32(0).ToString() + global::aps.aicm(317283) + feedbackTypeId.ToString())
                            orderby item.FBP_YEAR.ToInt32(0), item.FBP_WEEK.ToInt32(0)
                            select item;

                var schedules = query.ToList();

                if(schedules.Count == 0) { return; }

                var feedbackRows = new List<SchedulingFeedbackTypeRow>();

                foreach(DataGridViewRow row in form.dgvPlanning.Rows) {
                    // The same cap as in ClearProjectScheduling limits the gathered feedback rows
                    // to the project's feedback-type count.
                    if(feedbackCount > 0) {
                        if(row.DataBoundItem is SchedulingFeedbackTypeRow rowFeedback) {
                            if(rowFeedback.SceId.ToInt32(0) == projectRow.SceId.ToInt32(0)) {
                                feedbackRows.Add(rowFeedback);
                                feedbackCount--;
                            }
                        }
                    }
                }

                // Holds one WeekNumber for each distinct week that appears in the schedules.
                Dictionary<Tuple<int, int>, WeekNumber> weeks = new Dictionary<Tuple<int, int>, WeekNumber>();

                foreach(var schedule in schedules) {
                    int year = schedule.FBP_YEAR.ToInt32(0);
                    int week = schedule.FBP_WEEK.ToInt32(0);
                    if(!weeks.ContainsKey(new Tuple<int, int>(year, week))) {
                        var weekNumber = WeekNumber.GetWeekNumber(schedule.FBP_YEAR.ToInt32(0), schedule.FBP_WEEK.ToInt32(0));
                        weeks.Add(new Tuple<int, int>(weekNumber.Year, weekNumber.Number), weekNumber);
                    }//Fin if
                }//Fin foreach

                using(var dateInput = new FormDateInputManager()) {
                    dateInput.SetTitle(Traduction.TradWord(global::aps.aicm(317303)));

                    // Cancelling the dialog returns before anything changes. _lastPlanDate is
                    // updated only after OK.
                    if(dateInput.ShowDialog() != DialogResult.OK) { return; }
                    _lastPlanDate = dateInput.SelectedDate;
                }

                var firstWeek = weeks.ElementAt(0);
                WeekNumber currentWeek = firstWeek.Value;
                int offset = 0;
                // The walk moves forward when the first week starts before the chosen date and
                // backward otherwise. If the first week starts three weeks before the date, offset
                // ends at 3. If it starts on the date, the loop does not run and offset is 0.
                int step = currentWeek.FirstDate < _lastPlanDate ? 1 : -1;

                while(currentWeek.FirstDate != _lastPlanDate) {
                    currentWeek = currentWeek.GetNext(step);
                    offset += step;
                }

                // The feedback rows are reset, the weeks recomputed and the grid repainted only
                // when ShiftScheduleRows returns true.
                if(ShiftScheduleRows(schedules, weeks, offset)) {
                    foreach(SchedulingFeedbackTypeRow feedbackRow in feedbackRows) {
                        feedbackRow.PostponeReset();
                    }

                    projectRow.SetWeeks();

                    form.dgvPlanning.Refresh();
                }
            }
        }
        private void PlanningLateLoadingDataRequired(object sender, LateLoadingDataRequiredEventArgs e) {
            // The context takes the synthesis toggle's current state on every late load, before
            // the one-time flag below may switch it on.
            _dataGridViewContext.Synthesis = form.btnSynthesis.Checked;

            // reapplySynthesis is a one-time flag, so the summary view is switched on and applied only during
            // the first data load.
            if(reapplySynthesis) {
                reapplySynthesis = false;
                form.btnSynthesis.Checked = true;
                OnSynthesisChanged(null, new EventArgs());
            }

            // Repaints the grid so the newly loaded data appears.
            form.dgvPlanning.Refresh();
        }
    }
}

/*
 * Builds a 30-day scheduling grid and per-feedback-type totals from scheduling data.
 * LoadScheduledEntities fetches scheduled rows for the selected project, drawing, phase and job
 * ids and folds them into one entity per match of rowScope.uax, filling up to four week slots. It
 * then hands four independent DataViews to the late-loading event, one per week column key.
 * FillFeedbackTypeTotals condenses a source table into one total row per consecutive
 * project/level/object group, optionally limited to one week. GetViewForManagementLevel picks the
 * tab builder that matches a project's planning management level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Answers a late-loading request by writing four DataViews into args.Data under the same
        /// keys that SetWeekCell uses for the week columns. The date window runs from _selectedDate
        /// to 29 days later, so a selected day 1 gives an end of day 30. The connection comes from
        /// args and is passed through unchanged.
        /// </summary>
        private void LoadScheduledEntities(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs args, HashSet<int> projectIds, HashSet<int> drawingIds, HashSet<int> phaseIds, HashSet<int> jobIds)
        {
            var entities = default(List<wr>);
            entities = new List<wr>();
            // scope holds the form instance and the fetched table, and its members uav and uaw
            // later serve as the selectors for the two GroupBy calls.
            var scope = default(wy);
            scope = new wy();
            scope.uau = this;
            // The returned value is cast to DataTable wherever it is used, so this call must
            // return a DataTable or the casts below throw InvalidCastException.
            scope.dtScheduledEntities = NormeLin.Plm.Scheduling_Factory.GetForProjectScheduling(projectIds, drawingIds, phaseIds, jobIds, _selectedDate, _selectedDate.AddDays(29), args.Connection);
            var rowEnumerator = ((System.Data.DataTable)scope.dtScheduledEntities).Rows.GetEnumerator();
            try
            {
                // Each source row either creates a new entity or updates one already found. The
                // lookup is a linear FirstOrDefault over the list, so the cost grows with the
                // number of entities times the number of rows.
                while (rowEnumerator.MoveNext())
                {
                    var rowScope = default(wz);
                    rowScope = new wz();
                    rowScope.dataRow = (System.Data.DataRow)rowEnumerator.Current;
                    var entityScope = default(xa);
                    entityScope = new xa();
                    // The predicate rowScope.uax decides which existing entity this row belongs
                    // to. When it finds none, the result is null and a new entity is built from
                    // the row's id columns, each defaulting to 0 when the cell cannot be
                    // converted.
                    entityScope.scheduledEntitiesRow = entities.FirstOrDefault(rowScope.uax);
                    if (entityScope.scheduledEntitiesRow == null)
                    {
                        entityScope.scheduledEntitiesRow = new wr()
                        {
                            COM_ID = rowScope.dataRow[global::aps.aicm(266043)].ToInt32(0),
                            COM_PLAN_MGT_LVL = rowScope.dataRow[global::aps.aicm(265995)].ToInt32(0),
                            OBJ_ID = rowScope.dataRow[global::aps.aicm(266012)].ToInt32(0),
                            FDB_TYP_ID = rowScope.dataRow[global::aps.aicm(266092)].ToInt32(0)
                        };
                        // A new entity is kept only when projectNamesTable has a matching row. Otherwise it is
                        // discarded, and the week values assigned to it below are lost.
                        if (projectNamesTable.AsEnumerable().Any(entityScope.uay))
                        {
                            entities.Add(entityScope.scheduledEntitiesRow);
                        }
                    }
                    // The row's week column is compared with the first four keys of _weekOfMonth
                    // in order. ElementAt is evaluated only when the earlier tests fail, so a
                    // dictionary with fewer than four keys throws ArgumentOutOfRangeException only
                    // for rows that reach the missing index. A row matching none of the four weeks
                    // changes nothing. Values are assigned rather than summed, so a later row for
                    // the same entity and week overwrites the earlier quantity and time.
                    if (rowScope.dataRow[global::aps.aicm(266103)].ToInt32(0) == _weekOfMonth.Keys.ElementAt(0).Number)
                    {
                        entityScope.scheduledEntitiesRow.Week1Qty = rowScope.dataRow[global::aps.aicm(266053)].ToDouble(0);
                        entityScope.scheduledEntitiesRow.Week1TotalTime = rowScope.dataRow[global::aps.aicm(266057)].ToDouble(0);
                    }
                    else if (rowScope.dataRow[global::aps.aicm(266103)].ToInt32(0) == _weekOfMonth.Keys.ElementAt(1).Number)
                    {
                        entityScope.scheduledEntitiesRow.Week2Qty = rowScope.dataRow[global::aps.aicm(266053)].ToDouble(0);
                        entityScope.scheduledEntitiesRow.Week2TotalTime = rowScope.dataRow[global::aps.aicm(266057)].ToDouble(0);
                    }
                    else if (rowScope.dataRow[global::aps.aicm(266103)].ToInt32(0) == _weekOfMonth.Keys.ElementAt(2).Number)
                    {
                        entityScope.scheduledEntitiesRow.Week3Qty = rowScope.dataRow[global::aps.aicm(266053)].ToDouble(0);
                        entityScope.scheduledEntitiesRow.Week3TotalTime = rowScope.dataRow[global::aps.aicm(266057)].ToDouble(0);
                    }
                    else if (rowScope.dataRow[global::aps.aicm(266103)].ToInt32(0) == _weekOfMonth.Keys.ElementAt(3).Number)
                    {
                        entityScope.scheduledEntitiesRow.Week4Qty = rowScope.dataRow[global::aps.aicm(266053)].ToDouble(0);
                        entityScope.scheduledEntitiesRow.Week4TotalTime = rowScope.dataRow[global::aps.aicm(266057)].ToDouble(0);
                    }
                }
            }
            finally
            {
                // The cast through IDisposable disposes the row enumerator only if it implements
                // the interface, so the loop works either way.
                var disposable = rowEnumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            // The output list is built in a fixed order: first the rows produced by uav for each
            // feedback type group, then the rows produced by uaw for each COM_ID, management level
            // and OBJ_ID group, and then one detail row per entity.
            var resultRows = entities.GroupBy(r => new
            {
                r.FDB_TYP_ID
            }).Select(scope.uav).ToList();
            var entityRows = entities.GroupBy(r => new
            {
                r.COM_ID,
                r.COM_PLAN_MGT_LVL,
                r.OBJ_ID
            }).Select(scope.uaw).ToList();
            if (entityRows.Count > 0)
                resultRows.AddRange(entityRows);
            // Every entity kept in the list gets one detached row created from the fetched table's
            // schema. NewRow does not add it to that table, so the table's own rows stay
            // unchanged, and CopyToDataTable later copies these rows into the output tables.
            foreach (var entity in entities)
            {
                var newRow = default(System.Data.DataRow);
                newRow = ((System.Data.DataTable)scope.dtScheduledEntities).NewRow();
                newRow[global::aps.aicm(266043)] = entity.COM_ID;
                newRow[global::aps.aicm(265995)] = entity.COM_PLAN_MGT_LVL;
                newRow[global::aps.aicm(266012)] = entity.OBJ_ID;
                newRow[global::aps.aicm(266092)] = entity.FDB_TYP_ID;
                // Each call writes a week's cell only when that week has a positive quantity.
                // Otherwise the cell keeps the default value from NewRow.
                SetWeekCell(newRow, global::aps.aicm(265078), entity.Week1Qty, entity.Week1TotalTime);
                SetWeekCell(newRow, global::aps.aicm(265770), entity.Week2Qty, entity.Week2TotalTime);
                SetWeekCell(newRow, global::aps.aicm(266174), entity.Week3Qty, entity.Week3TotalTime);
                SetWeekCell(newRow, global::aps.aicm(265744), entity.Week4Qty, entity.Week4TotalTime);
                resultRows.Add(newRow);
            }
            // Each week key gets its own copy of the combined rows, so sorting or filtering one
            // week's view does not affect the others. When resultRows is empty, each week gets
            // an empty table with the schema of dtScheduledEntities.
            args.Data.Add(global::aps.aicm(265078), System.Data.DataTableExtensions.AsDataView(resultRows.Count > 0 ? System.Data.DataTableExtensions.CopyToDataTable(resultRows) : ((System.Data.DataTable)scope.dtScheduledEntities).Clone()));
            args.Data.Add(global::aps.aicm(265770), System.Data.DataTableExtensions.AsDataView(resultRows.Count > 0 ? System.Data.DataTableExtensions.CopyToDataTable(resultRows) : ((System.Data.DataTable)scope.dtScheduledEntities).Clone()));
            args.Data.Add(global::aps.aicm(266174), System.Data.DataTableExtensions.AsDataView(resultRows.Count > 0 ? System.Data.DataTableExtensions.CopyToDataTable(resultRows) : ((System.Data.DataTable)scope.dtScheduledEntities).Clone()));
            args.Data.Add(global::aps.aicm(265744), System.Data.DataTableExtensions.AsDataView(resultRows.Count > 0 ? System.Data.DataTableExtensions.CopyToDataTable(resultRows) : ((System.Data.DataTable)scope.dtScheduledEntities).Clone()));
        }

        /// <summary>
        /// Formats a week cell from a quantity and a total time, using
        /// SchedulingBaseRow.GetFormattedTime for the time. A quantity of 0 or below leaves the
        /// cell untouched. The third format argument is a suffix that is set only when the plan
        /// time entry mode is Hours and is an empty string in every other mode. When withDebug is
        /// set, the formatted text is replaced by a fixed debug string.
        /// </summary>
        private void SetWeekCell(System.Data.DataRow row, string columnName, double quantity, double totalTime)
        {
            if (quantity > 0)
            {
                row[columnName] = string.Format(global::aps.aicm(264818), quantity, SchedulingBaseRow.GetFormattedTime(totalTime), ValvoNia.Base.Param.PlanTimeEntryFormatMode == ValvoNia.Base.Enums.PlanTimeEntryFormatModeValues.Hours ? global::aps.aicm(264782) : "");
                if (withDebug)
                    row[columnName] = global::aps.aicm(264785);
            }
        }

        /// <summary>
        /// Appends total rows to targetTable and returns that same table, not a copy. Passing a
        /// weekNumber limits both the outer rows and the summed rows to that week and stamps the
        /// week's year and number on each output row. Passing null uses every row. Workstations are
        /// loaded once per call and reused for every group.
        /// </summary>
        private System.Data.DataTable FillFeedbackTypeTotals(System.Data.DataTable targetTable, System.Data.DataTable sourceTable, ValvoNia.Base.Tools.WeekNumber weekNumber = null)
        {
            var weekScope = new xb();
            weekScope.weekNumber = weekNumber;
            var lastProjectId = -1;
            var lastLevel = -1;
            var lastObjectId = -1;
            var filterByWeek = false;
            if (weekScope.weekNumber != null)
                filterByWeek = true;
            var workstations = NormeLin.Plm.Ws.Ws_Factory.GetByCompany(ValvoNia.Base.CurrentCompany.ID, false);
            var rowEnumerator = sourceTable.Rows.GetEnumerator();
            try
            {
                while (rowEnumerator.MoveNext())
                {
                    var row = default(System.Data.DataRow);
                    row = (System.Data.DataRow)rowEnumerator.Current;
                    var date = default(System.Nullable<System.DateTime>);
                    if (filterByWeek)
                    {
                        // The three columns must hold a valid year, month and day. A missing cell
                        // converts to 0, and the DateTime constructor then throws
                        // ArgumentOutOfRangeException. Rows dated before FirstDate or after
                        // LastDate are skipped, so both bounds are inclusive.
                        date = new System.DateTime(row[global::aps.aicm(264930)].ToInt32(0), row[global::aps.aicm(264940)].ToInt32(0), row[global::aps.aicm(264914)].ToInt32(0));
                        if (date.HasValue)
                        {
                            if (date < weekScope.weekNumber.FirstDate)
                                continue;
                        }
                        if (date > weekScope.weekNumber.LastDate)
                            continue;
                    }
                    var projectId = row[global::aps.aicm(264923)].ToInt32(0);
                    var level = default(int);
                    var objectId = default(int);
                    level = row[global::aps.aicm(264482)].ToInt32(0);
                    objectId = row[global::aps.aicm(264499)].ToInt32(0);
                    // Only adjacent repeats are skipped. For each group to be handled once,
                    // sourceTable must be ordered by project, level and object. For example, the
                    // sequence A, A, B, A processes A twice and B once.
                    if (projectId == lastProjectId && lastLevel == level && lastObjectId == objectId)
                    {
                        continue;
                    }
                    lastProjectId = projectId;
                    lastLevel = level;
                    lastObjectId = objectId;
                    var planType = default(ValvoNia.Base.Enums.PlanProjectType);
                    // The level number picks which feedback-type table lists the types registered
                    // for this object. Any other level leaves feedbackTotals empty, and then no
                    // output row is written for the group.
                    planType = level.ToEnumType<ValvoNia.Base.Enums.PlanProjectType>();
                    var feedbackTotals = default(System.Collections.Generic.Dictionary<int, double>);
                    feedbackTotals = new System.Collections.Generic.Dictionary<int, double>();
                    if (planType == ValvoNia.Base.Enums.PlanProjectType.Project)
                    {
                        var projectFeedbackTypes = _projectFbkTypTable.Select(string.Format(global::aps.aicm(264506), projectId));
                        for (int index = 0; index < projectFeedbackTypes.Length; index++)
                        {
                            var projectFeedbackType = default(NormeLin.Base.Project_Fbk_Typ.Project_Fbk_Typ_Row);
                            projectFeedbackType = projectFeedbackTypes[index];
                            // Each registered feedback type is seeded with a total of 0. If the
                            // same type id appears twice for one project, Dictionary.Add throws
                            // ArgumentException. The drawing, phase and job branches below follow
                            // the same rule.
                            feedbackTotals.Add(projectFeedbackType.FDB_TYP_ID.ToInt32(0), 0);
                        }
                    }
                    else if (planType == ValvoNia.Base.Enums.PlanProjectType.Drawing)
                    {
                        var drawingFeedbackTypes = _drawingFbkTypTable.Select(string.Format(global::aps.aicm(264455), objectId));
                        for (int index = 0; index < drawingFeedbackTypes.Length; index++)
                        {
                            var drawingFeedbackType = default(NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Row);
                            drawingFeedbackType = drawingFeedbackTypes[index];
                            feedbackTotals.Add(drawingFeedbackType.FDB_TYP_ID.ToInt32(0), 0);
                        }
                    }
                    else if (planType == ValvoNia.Base.Enums.PlanProjectType.Phase)
                    {
                        var phaseFeedbackTypes = _phaseFbkTypTable.Select(string.Format(global::aps.aicm(264468), objectId));
                        for (int index = 0; index < phaseFeedbackTypes.Length; index++)
                        {
                            var phaseFeedbackType = default(NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Row);
                            phaseFeedbackType = phaseFeedbackTypes[index];
                            feedbackTotals.Add(phaseFeedbackType.FDB_TYP_ID.ToInt32(0), 0);
                        }
                    }
                    else if (planType == ValvoNia.Base.Enums.PlanProjectType.Job)
                    {
                        var jobFeedbackTypes = _jobFbkTypTable.Select(string.Format(global::aps.aicm(264545), objectId));
                        for (int index = 0; index < jobFeedbackTypes.Length; index++)
                        {
                            var jobFeedbackType = default(NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Row);
                            jobFeedbackType = jobFeedbackTypes[index];
                            feedbackTotals.Add(jobFeedbackType.FDB_TYP_ID.ToInt32(0), 0);
                        }
                    }
                    var matchingRows = default(System.Data.DataRow[]);
                    if (filterByWeek)
                    {
                        // Selects every source row of this group. With a week filter,
                        // weekScope.ubb further narrows the candidates before the unassigned rows
                        // are attributed below.
                        var candidates = sourceTable.Select(string.Format(global::aps.aicm(264558), projectId, (int)planType, objectId));
                        matchingRows = candidates.Where(weekScope.ubb).ToArray();
                    }
                    else
                    {
                        matchingRows = sourceTable.Select(string.Format(global::aps.aicm(264558), projectId, (int)planType, objectId));
                    }
                    var rows = matchingRows;
                    for (int index = 0; index < rows.Length; index++)
                    {
                        var rowScope = default(xc);
                        rowScope = new xc();
                        rowScope.dr = rows[index];
                        // Rows whose feedback type column is 0 have no type of their own. Their
                        // value is credited to the feedback type of the workstation matched by
                        // rowScope.ubd. Rows with no matching workstation, or whose workstation
                        // has no feedback type, are dropped from the totals.
                        if (rowScope.dr[global::aps.aicm(264635)].ToInt32(0) == 0)
                        {
                            var workstation = default(NormeLin.Plm.Ws.Ws_Row);
                            workstation = workstations.FirstOrDefault(rowScope.ubd);
                            if (workstation != null)
                            {
                                if (!workstation.FDB_TYP_ID.IsNullOrDbNull())
                                {
                                    // This indexer throws KeyNotFoundException when the
                                    // workstation's feedback type is not among the types
                                    // registered for this level and object. Only rows whose
                                    // feedback type column is 0 are counted here.
                                    feedbackTotals[workstation.FDB_TYP_ID.ToInt32(0)] += rowScope.dr[global::aps.aicm(264582)].ToDouble(0);
                                }
                            }
                        }
                    }
                    // Registered type ids are unique and are compared with the single feedback
                    // type of the group's first row, so at most one output row is written per
                    // group. If that row's type is 0 or not registered, the group yields no output
                    // row.
                    var keyEnumerator = feedbackTotals.Keys.GetEnumerator();
                    try
                    {
                        while (keyEnumerator.MoveNext())
                        {
                            var feedbackTypeId = default(int);
                            feedbackTypeId = keyEnumerator.Current;
                            if (row[global::aps.aicm(264635)].ToInt32(0) == feedbackTypeId)
                            {
                                var sum = default(double);
                                sum = 0;
                                var feedbackRows = default(System.Data.DataRow[]);
                                if (filterByWeek)
                                {
                                    // Sums the group's rows that carry this feedback type,
                                    // filtered by weekScope.ubc when a week is given. For example,
                                    // typed rows of 2.0 and 3.0, plus 1.5 credited from unassigned
                                    // rows through a workstation, give 6.5.
                                    var candidates = sourceTable.Select(string.Format(global::aps.aicm(264590), projectId, (int)planType, objectId, feedbackTypeId));
                                    feedbackRows = candidates.Where(weekScope.ubc).ToArray();
                                }
                                else
                                {
                                    feedbackRows = sourceTable.Select(string.Format(global::aps.aicm(264590), projectId, (int)planType, objectId, feedbackTypeId));
                                }
                                rows = feedbackRows;
                                for (int index = 0; index < rows.Length; index++)
                                {
                                    var feedbackRow = default(System.Data.DataRow);
                                    feedbackRow = rows[index];
                                    sum += feedbackRow[global::aps.aicm(264582)].ToDouble(0);
                                }
                                var newRow = default(System.Data.DataRow);
                                newRow = targetTable.NewRow();
                                // The output row takes its date parts from the group's first
                                // source row, not from the rows that were summed.
                                newRow[global::aps.aicm(264923)] = projectId;
                                newRow[global::aps.aicm(264635)] = feedbackTypeId;
                                newRow[global::aps.aicm(264499)] = objectId;
                                newRow[global::aps.aicm(264482)] = level;
                                newRow[global::aps.aicm(264930)] = row[global::aps.aicm(264930)].ToInt32(0);
                                newRow[global::aps.aicm(264940)] = row[global::aps.aicm(264940)].ToInt32(0);
                                newRow[global::aps.aicm(264914)] = row[global::aps.aicm(264914)].ToInt32(0);
                                // The same total goes into two columns. When withDebug is set,
                                // only the first column is then replaced by a fixed constant, and
                                // the second keeps the computed total.
                                newRow[global::aps.aicm(264582)] = sum + feedbackTotals[feedbackTypeId];
                                newRow[global::aps.aicm(264237)] = sum + feedbackTotals[feedbackTypeId];
                                if (withDebug)
                                {
                                    newRow[global::aps.aicm(264582)] = 360000;
                                }
                                if (filterByWeek)
                                {
                                    newRow[global::aps.aicm(268034)] = weekScope.weekNumber.Year;
                                    newRow[global::aps.aicm(268140)] = weekScope.weekNumber.Number;
                                }
                                targetTable.Rows.Add(newRow);
                            }
                        }
                    }
                    finally
                    {
                        // The key enumerator is disposed even when the indexer or Rows.Add throws
                        // partway through the keys.
                        keyEnumerator.Dispose();
                    }
                }
            }
            finally
            {
                var disposable = rowEnumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            return targetTable;
        }

        /// <summary>
        /// Chooses the tab builder by the project's COM_PLAN_MGT_LVL: Project goes to
        /// SetTabFeedback, Drawing to SetTabDrawing, Phase to SetTabPhases and Job to
        /// SetTabProject. All four receive the same tables, rows and project. Any other level
        /// returns the view that was passed in, unchanged.
        /// </summary>
        private System.Data.DataView GetViewForManagementLevel(System.Data.DataView view, System.Data.DataTable firstTable, System.Data.DataTable secondTable, System.Collections.Generic.List<System.Data.DataRow> rows, NormeLin.Base.Project.Project_Row project)
        {
            var managementLevel = project.COM_PLAN_MGT_LVL.ToEnumType<ValvoNia.Base.Enums.PlanProjectType>();
            if (managementLevel == ValvoNia.Base.Enums.PlanProjectType.Project)
            {
                view = SetTabFeedback(firstTable, secondTable, rows, project);
            }
            else if (managementLevel == ValvoNia.Base.Enums.PlanProjectType.Drawing)
            {
                view = SetTabDrawing(firstTable, secondTable, rows, project);
            }
            else if (managementLevel == ValvoNia.Base.Enums.PlanProjectType.Phase)
            {
                view = SetTabPhases(firstTable, secondTable, rows, project);
            }
            else if (managementLevel == ValvoNia.Base.Enums.PlanProjectType.Job)
            {
                view = SetTabProject(firstTable, secondTable, rows, project);
            }
            return view;
        }
    }
}

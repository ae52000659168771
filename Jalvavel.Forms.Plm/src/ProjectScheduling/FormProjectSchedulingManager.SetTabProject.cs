/*
 * Builds the rows of a scheduling grid for one project at four levels: the project itself, its
 * drawings, its phases and its jobs, tagged by FC_ROW 0, 1, 2 and 3. Each level method picks the
 * _data entries that belong to one item and lets InitializeDataForLine turn their dates and
 * MANPOWER into a week span and a workload. It then appends the new row to the shared dataRows
 * list and returns a view over every row gathered so far, so calls that share the list accumulate.
 * LabelControlWeightLateLoading then writes item weights onto the grid's context rows, and the
 * refresh handler records the current cell once _initialized is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using Math = System.Math;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Hmi;
using System.Collections;
using System.Data;
using NormeLin.Base.Feedback;
using Jalvavel.Forms.Plm.Documentation;
using System.Web;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Plan;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm;
using ValvoNia;
// ReSharper disable MethodHasAsyncOverload

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager: FormStandardManager<FormProjectScheduling>
    {
        #region Attributs

        private SchedulingView _schedulingView;
        private Project_Fbk_Typ_Table _feedbackType;
        private Drawing_Table _drawings;
        private Phase_Table _phases;
        private Job_Table _jobs;
        /// <summary>
        /// Per-day entries: items are matched through the JOB_ID, FAS_ID, DWG_ID and COM_ID
        /// columns, and spans and workload come from ANNEE, MOIS, JOUR and MANPOWER.
        /// </summary>
        private SP_DataTable _data;

        /// <summary>
        /// When true, every row built here also gets FC_FORECAST set to 0.
        /// </summary>
        private bool _forecast;
        /// <summary>
        /// Gates _refreshGanttChart; until this is true no cell position is recorded.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Last current-cell position captured by _refreshGanttChart.
        /// </summary>
        private (int row, int column) _cellPosition;

        #endregion Attributs

        #region Methods
        private DataView SetTabProject(DataTable columns, DataTable rows, List<DataRow> dataRows, Project_Row projectRow)
        {
            // Stays null when the project has no jobs, unlike the other builders, which always end
            // by building a view of dataRows.
            DataView dt = null;

            // COM_ID is compared as a quoted string literal in this filter.
            var jobs = _jobs.Select($"COM_ID = '{projectRow.COM_ID}'");

            foreach (var job in jobs)
            {
                var data = _data.AsEnumerable().Where(a => a.Field<string>("JOB_ID") == job.JOB_ID);
                // A job without entries gets no row, but the view is still rebuilt from the rows
                // gathered so far.
                if (data.Count() <= 0)
                {
                    dt = dataRows.CopyToDataTable().AsDataView();
                    continue;
                }

                var row = rows.NewRow();
                row["FC_GRAPH_ID"] = job.COM_ID;
                // Level marker: 3 for jobs, 2 for phases, 1 for drawings and 0 for the project
                // line built in SetTabFeedback.
                row["FC_ROW"] = 3;
                row["FC_ID"] = job.JOB_ID;
                // These zero defaults remain when InitializeDataForLine finds no entries for the
                // item.
                row["FC_OUTCOME"] = 0;
                row["FC_WORKLOAD"] = 0;
                row["FC_EMPLOYEES"] = 0;
                row["FC_DELIVERY_DATE"] = 0;

                InitializeDataForLine(data, row);

                if (_forecast)
                    row["FC_FORECAST"] = 0;

                dataRows.Add(row);

                // Rebuilt on every pass, so the final view holds all earlier rows plus every job
                // that had entries.
                dt = dataRows.CopyToDataTable().AsDataView();
            }

            return dt;
        }

        private DataView SetTabPhases(DataTable columns, DataTable rows, List<DataRow> dataRows, Project_Row projectRow)
        {
            var phases = _phases.Select($"COM_ID = '{projectRow.COM_ID}'");

            foreach (var phase in phases)
            {
                var data = _data.AsEnumerable().Where(a => a.Field<string>("FAS_ID") == phase.FAS_ID);
                if (data.Count() <= 0)
                {
                    continue;
                }

                var row = rows.NewRow();
                row["FC_GRAPH_ID"] = phase.COM_ID;
                row["FC_ROW"] = 2;
                row["FC_ID"] = phase.FAS_ID;
                row["FC_OUTCOME"] = 0;
                row["FC_WORKLOAD"] = 0;
                row["FC_EMPLOYEES"] = 0; 
                row["FC_DELIVERY_DATE"] = 0;

                InitializeDataForLine(data, row);

                if (_forecast)
                    row["FC_FORECAST"] = 0;

                dataRows.Add(row);
            }

            // The view also includes rows appended by earlier calls that passed the same dataRows
            // list.
            return dataRows.CopyToDataTable().AsDataView();
        }
        
        private DataView SetTabDrawing(DataTable columns, DataTable rows, List<DataRow> dataRows, Project_Row projectRow)
        {
            var drawings = _drawings.Select($"COM_ID = '{projectRow.COM_ID}'");

            for (var i = 0; i < drawings.Length; i++)
            {
                var data = _data.AsEnumerable().Where(a => a.Field<string>("DWG_ID") == drawings[i].DWG_ID);
                if (data.Count() <= 0)
                {
                    continue;
                }

                var row = rows.NewRow();
                row["FC_GRAPH_ID"] = drawings[i].COM_ID;
                row["FC_ROW"] = 1;
                row["FC_ID"] = drawings[i].DWG_ID;
                row["FC_OUTCOME"] = 0;
                row["FC_WORKLOAD"] = 0;
                row["FC_EMPLOYEES"] = 0;
                row["FC_DELIVERY_DATE"] = 0;

                InitializeDataForLine(data, row);

                if (_forecast)
                    row["FC_FORECAST"] = 0;

                dataRows.Add(row);
            }

            return dataRows.CopyToDataTable().AsDataView();
        }

        /// <summary>
        /// Sums MANPOWER over the entries and finds their earliest and latest week, then writes
        /// workload, period, period label, start week and delivery week into row; with no entries
        /// the row is left as the caller set it.
        /// </summary>
        private static void InitializeDataForLine(IEnumerable<DataRow> data, DataRow row)
        {
            // Sentinels that move only once an entry is read, which the check after the loop
            // relies on.
            var min = int.MaxValue;
            var max = int.MinValue;
            double manpower = 0;

            foreach (var r in data)
            {
                var weekNumber = WeekNumber.GetWeekNumber(new DateTime(r.Field<int>("ANNEE"), r.Field<int>("MOIS"), r.Field<int>("JOUR")));
                max = Math.Max(max, weekNumber.UniversalNumber);
                min = Math.Min(min, weekNumber.UniversalNumber);

                manpower += r["MANPOWER"].ToDouble();
            }

            // True only if at least one entry was read. For example, entries in weeks numbered 100
            // and 103 with MANPOWER 2.5 and 4 give FC_WORKLOAD 6.5, FC_START_DATE 100 and
            // FC_DELIVERY_DATE 103, and the label runs from week 100's first date to week 103's
            // last date.
            if (min < int.MaxValue && max > int.MinValue)
            {
                row["FC_WORKLOAD"] = manpower;
                row["FC_PERIOD"] = FeedbackHelper.GetWeekPeriodLabel(WeekNumber.GetWeekNumber(min), WeekNumber.GetWeekNumber(max));
                row["FC_PERIOD_LABEL"] = WeekNumber.GetWeekNumber(min).FirstDate.ToShortDateString() + " - " + WeekNumber.GetWeekNumber(max).LastDate.ToShortDateString();
                row["FC_START_DATE"] = min;
                row["FC_DELIVERY_DATE"] = max;
            }
        }

        private DataView SetTabFeedback(DataTable columns, DataTable rows, List<DataRow> dataRows, Project_Row projectRow)
        {
            // Unlike the job, phase and drawing filters, COM_ID is compared unquoted here.
            var data = _data.Select($"COM_ID = {projectRow.COM_ID}");

            var feedbacksType = _feedbackType.Select($"COM_ID = {projectRow.COM_ID}");

            // With no column definitions no project line is added, and only the rows already
            // gathered are returned.
            if (columns.Rows.Count <= 0)
                return dataRows.CopyToDataTable().AsDataView();

            var row = rows.NewRow();
            row["FC_GRAPH_ID"] = projectRow.COM_ID;
            row["FC_ROW"] = 0;
            row["FC_ID"] = projectRow.COM_ID;
            row["FC_WORKLOAD"] = 0;
            row["FC_EMPLOYEES"] = 0;
            row["FC_OUTCOME"] = 0;
            row["FC_DELIVERY_DATE"] = 0;

            InitializeDataForLine(data, row);

            if (_forecast)
                row["FC_FORECAST"] = 0;

            dataRows.Add(row);

            var dt = dataRows.CopyToDataTable().AsDataView();

            return dt;
        }

        /// <summary>
        /// Looks up a weight for each project, drawing, phase and job id and stores it as
        /// ItemsWeight on the matching grid context row; an id is skipped when no info or a zero
        /// weight comes back, or when no matching SchedulingProjectRow exists.
        /// </summary>
        private void LabelControlWeightLateLoading(LateLoadingDataRequiredEventArgs e, HashSet<int> projectIds, HashSet<int> drawingIds, HashSet<int> phaseIds, HashSet<int> jobIds)
        {
            foreach (var projectId in projectIds)
            {
                var projectInfos = Project_Factory.GetInfosForProject(projectId, false);
                if (projectInfos == null) continue;
                // The match is on Id alone across the whole grid context, so the first row
                // carrying that Id is taken whatever its level.
                var ganttProjectRow = _dataGridViewContext.FirstOrDefault(a => a.Id == projectId) as SchedulingProjectRow;
                if (ganttProjectRow == null) continue;
                ganttProjectRow.ItemsWeight = projectInfos.Weight;
            }
            foreach (var drawingId in drawingIds)
            {
                var drawingInfos = Drawing_Factory.GetInfosForDrawing(drawingId);
                if (drawingInfos == null) continue;
                var ganttProjectRow = _dataGridViewContext.FirstOrDefault(a => a.Id == drawingId) as SchedulingProjectRow;
                if (ganttProjectRow == null) continue;
                ganttProjectRow.ItemsWeight = drawingInfos.Weight;
            }
            // Phase weights are loaded only when the phase option is on.
            if (Param.bPhase)
                foreach (var phaseId in phaseIds)
                {
                    double poidsSurfaceInPhase;
                    Phase_Factory.GetPoidsSurfaceInPhase(phaseId, out poidsSurfaceInPhase, out _);
                    // A zero weight counts as no data and leaves the row's current weight in
                    // place.
                    if (poidsSurfaceInPhase == 0) continue;
                    var ganttProjectRow = _dataGridViewContext.FirstOrDefault(a => a.Id == phaseId) as SchedulingProjectRow;
                    if (ganttProjectRow == null) continue;
                    ganttProjectRow.ItemsWeight = poidsSurfaceInPhase;
                }
            foreach (var jobId in jobIds)
            {
                double poidsSurfaceJob;
                Job_Factory.GetPoidsSurfaceInJob(jobId, out poidsSurfaceJob, out _);
                if (poidsSurfaceJob == 0) continue;
                var ganttProjectRow = _dataGridViewContext.FirstOrDefault(a => a.Id == jobId) as SchedulingProjectRow;
                if (ganttProjectRow == null) continue;
                ganttProjectRow.ItemsWeight = poidsSurfaceJob;
            }
        }

        #endregion Methods

        #region Event handlers

        private void _refreshGanttChart(object sender, EventArgs e)
        {
            if (_initialized)
            {
                // With no current cell nothing is recorded, so the previous position is kept.
                var cell = Form.dgvPlanning.CurrentCell;
                if (cell == null) return;
                _cellPosition.row = cell.RowIndex;
                _cellPosition.column = cell.ColumnIndex;
            }
        }

        private void _cellStateChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion Event handlers
    }
}

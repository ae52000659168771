using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.ProjectScheduling;
using NormeLin.Base.Project;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectSchedulingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private class Plan : IRowForFTScheduling
        {
            public object ID { get; set; }
            public object NAM => "";
            public object END_DAT { get; set; }
            public object Scheduling_ID { get; set; }
            public object ComCalcProd => null;
        }

        // A project line of the grid (built uninitialized: its constructor reads the plan tables): its id, planning level,
        // end of production and scheduled time.
        private static SchedulingProjectRow Project(int id, int level, DateTime end, double? scheduled)
        {
            var row = (SchedulingProjectRow)FormatterServices.GetUninitializedObject(typeof(SchedulingProjectRow));
            typeof(SchedulingProjectRow).GetField("schedulingRow", Private).SetValue(row, new Plan { ID = id, END_DAT = end });
            typeof(SchedulingProjectRow).GetField("planProjectType", Private).SetValue(row, level);
            row.ScheduledTimeSeconds = scheduled;
            return row;
        }

        private static T Row<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        // The project filter of the scheduling screen (the filter dialog's project list, production-end window and
        // "scheduled only"), applied with the filter button on: a project line shows when its (level, id) is among the
        // loaded projects whose reference the list holds, its end of production falls in the window and, with "scheduled
        // only", it holds scheduled time; its work-type lines follow it; spacer and summary lines always show; with the
        // button off every line shows. Mono cannot create the standard form: the form holds the grid (038's
        // SP_DataGridView, unbuilt, around its inner grid) and the filter button.
        [Fact]
        public void The_project_filter_hides_the_projects_it_leaves_out_with_their_work_type_lines()
        {
            var lines = new BindingList<SchedulingBaseRow>
            {
                Row<SpaceRow>(),
                Project(101, 0, new DateTime(2026, 3, 2), 3600),
                Row<SchedulingFeedbackTypeRow>(),
                Project(102, 0, new DateTime(2026, 3, 2), 3600),
                Row<SchedulingFeedbackTypeRow>(),
                Project(103, 0, new DateTime(2026, 3, 2), 3600),
                Project(104, 0, new DateTime(2026, 9, 1), 3600),
                Project(105, 0, new DateTime(2026, 4, 6), null),
            };
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "line" });
            inner.DataSource = lines;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            var form = (FormProjectScheduling)FormatterServices.GetUninitializedObject(typeof(FormProjectScheduling));
            form.dgvPlanning = grid;
            form.btnApplyFilter = new DevComponents.DotNetBar.ButtonItem { Checked = true };
            GC.SuppressFinalize(form);
            GC.SuppressFinalize(grid);
            grid.CurrentCell = grid.Rows[0].Cells[0];

            var manager = (FormProjectSchedulingManager)FormatterServices.GetUninitializedObject(typeof(FormProjectSchedulingManager));
            Type type = typeof(FormProjectSchedulingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            var filter = new ProjectSchedulingFilter { StarDate = new DateTime(2026, 1, 1), EndDate = new DateTime(2026, 6, 30), Scheduled = true };
            filter.ProjectList.Add(5);
            typeof(FormProjectSchedulingManager).GetField("_projectSchedulingFilter", Private).SetValue(manager, filter);
            // The loaded projects: reference, planning level, id (103's reference is not listed, 102 is loaded at another level).
            var loaded = new NormeLin.SP_DataTable();
            loaded.Columns.Add(Feedback_TypeRow.PRO_REF, typeof(int));
            loaded.Columns.Add(PlanManagement_Level_Table.COM_PLAN_MGT_LVL, typeof(int));
            loaded.Columns.Add(Project_Table.COL_I_ID, typeof(int));
            foreach (var (reference, level, id) in new[] { (5, 0, 101), (5, 1, 102), (7, 0, 103), (5, 0, 104), (5, 0, 105) })
                loaded.Rows.Add(reference, level, id);
            typeof(FormProjectSchedulingManager).GetField("_dtLoad", Private).SetValue(manager, loaded);
            MethodInfo apply = typeof(FormProjectSchedulingManager).GetMethod("ApplyFilter", Private);

            apply.Invoke(manager, null);

            var shown = new List<bool>();
            foreach (DataGridViewRow line in grid.Rows)
                shown.Add(line.Visible);
            Assert.Equal(new[] { true, true, true, false, false, false, false, false }, shown);

            form.btnApplyFilter.Checked = false;
            apply.Invoke(manager, null);

            foreach (DataGridViewRow line in grid.Rows)
                Assert.True(line.Visible);
        }
    }
}

using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.MySQL;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AffairScreenTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly Type Manager = typeof(FormGestionAffaireManager);

        // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in edit
        // mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid, as
        // BuildViewColumnsTests does, keeps the tests off those bodiless routines.
        private static SP_DataGridView NewGrid()
        {
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX());
            typeof(SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            return grid;
        }

        // The affair screen (the PLM main window opens it; its standard form cannot be made under Mono): the manager stands
        // uninitialized over the form's scheduling button and its five grids, with the loaded tables its scheduling reads.
        private static FormGestionAffaireManager Screen(out FormGestionAffaire form)
        {
            form = (FormGestionAffaire)FormatterServices.GetUninitializedObject(typeof(FormGestionAffaire));
            form.btnScheduling = new ButtonItem { Visible = true };
            form.dgvProject = NewGrid();
            form.dgvDrawing = NewGrid();
            form.dgvPhaseProject = NewGrid();
            form.dgvPhasePhase = NewGrid();
            form.dgvPhaseJob = NewGrid();
            var manager = (FormGestionAffaireManager)FormatterServices.GetUninitializedObject(Manager);
            Type type = Manager;
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            foreach (string table in new[] { "projectTable", "drawingTable", "projectLookupTable", "phaseTable", "jobTable" })
            {
                FieldInfo field = Manager.GetField(table, Private);
                field.SetValue(manager, FormatterServices.GetUninitializedObject(field.FieldType));
            }
            return manager;
        }

        private static Project_Row Project(int planningLevel)
        {
            var dt = new SP_DataTable("PROJECT") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("COM_ID", typeof(int));
            dt.Columns.Add("COM_PLAN_MGT_LVL", typeof(int));
            dt.Rows.Add(7, planningLevel);
            return new Project_Table(dt).GetFirst();
        }

        private static void Set(FormGestionAffaireManager manager, string field, object value)
        {
            Manager.GetField(field, Private).SetValue(manager, value);
        }

        private static object Get(FormGestionAffaireManager manager, string field)
        {
            return Manager.GetField(field, Private).GetValue(manager);
        }

        private static (bool, IList, SP_DataGridView) Target(FormGestionAffaireManager manager)
        {
            return ((bool, IList, SP_DataGridView))Manager.GetMethod("GetSchedulingTarget", Private).Invoke(manager, null);
        }

        // The scheduling-period button on the drawing grid: a project planned at another level than the drawings' (its
        // COM_PLAN_MGT_LVL is not 1) leaves the grid as it is; a project planned at the drawing level has the screen show
        // the grid's period column, whose name is a hidden string (not in the commit), so the screen stops there.
        [Fact]
        public void The_drawing_scheduling_period_follows_the_project_planning_level()
        {
            var manager = Screen(out FormGestionAffaire form);
            Set(manager, "topLevel", TopLevel.Contract);
            Set(manager, "currentLevel", Level.Drawing);
            MethodInfo handler = Manager.GetMethod("btnDisplaySchedulingPeriod_CheckedChanged", Private);

            Set(manager, "currentProject", Project(2));
            handler.Invoke(manager, new object[] { form.btnScheduling, EventArgs.Empty });

            Set(manager, "currentProject", Project(1));
            var error = Assert.Throws<TargetInvocationException>(() => handler.Invoke(manager, new object[] { form.btnScheduling, EventArgs.Empty }));
            Assert.Contains("aps.aicm", error.InnerException.StackTrace);
        }

        // The grid that scheduling applies to: the project grid always; the drawing grid only for a project planned at the
        // drawing level (1); under the phase tab the phase grid for an opened project planned at the phase level (2), the
        // job grid at the job level (3); none while the scheduling button is hidden.
        [Fact]
        public void Scheduling_applies_to_the_grid_of_the_project_planning_level()
        {
            var manager = Screen(out FormGestionAffaire form);
            Set(manager, "topLevel", TopLevel.Contract);
            Set(manager, "currentLevel", Level.Project);
            var target = Target(manager);
            Assert.True(target.Item1);
            Assert.Same(Get(manager, "projectTable"), target.Item2);
            Assert.Same(form.dgvProject, target.Item3);

            Set(manager, "currentLevel", Level.Drawing);
            Set(manager, "currentProject", Project(1));
            target = Target(manager);
            Assert.True(target.Item1);
            Assert.Same(Get(manager, "drawingTable"), target.Item2);
            Assert.Same(form.dgvDrawing, target.Item3);
            Set(manager, "currentProject", Project(3));
            Assert.False(Target(manager).Item1);

            Set(manager, "topLevel", TopLevel.Phase);
            Set(manager, "openLevel", Level.Phase);
            Set(manager, "openedProject", Project(2));
            target = Target(manager);
            Assert.True(target.Item1);
            Assert.Same(Get(manager, "phaseTable"), target.Item2);
            Assert.Same(form.dgvPhasePhase, target.Item3);
            Set(manager, "openLevel", Level.Job);
            Assert.False(Target(manager).Item1);
            Set(manager, "openedProject", Project(3));
            target = Target(manager);
            Assert.True(target.Item1);
            Assert.Same(form.dgvPhaseJob, target.Item3);

            form.btnScheduling.Visible = false;
            target = Target(manager);
            Assert.False(target.Item1);
            Assert.Null(target.Item2);
            Assert.Null(target.Item3);
        }
    }
}

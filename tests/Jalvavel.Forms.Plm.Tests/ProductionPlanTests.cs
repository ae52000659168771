using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DlhSoft.Windows.Data;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProductionPlanTests
    {
        // The job planning check, as the send-to-production screen runs it (a new manager, CheckPlanning on the job id,
        // disposed): an id that no job can have is refused before the job is read, and so is a missing job row.
        [Fact]
        public void Job_planning_check_refuses_a_non_positive_id_and_a_missing_job()
        {
            using (var manager = new MefPlanningManager())
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => manager.CheckPlanning(0));
                Assert.Throws<ArgumentOutOfRangeException>(() => manager.CheckPlanning(-3));
                Assert.Throws<ArgumentNullException>(() => manager.CheckPlanning((Fabjob_Row)null));
            }
        }

        // The nesting planning check, as the production plan opens it for a nesting: the same refusals.
        [Fact]
        public void Nesting_planning_check_refuses_a_non_positive_id_and_a_missing_nesting()
        {
            using (var manager = new NestingPlanningManager())
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => manager.CheckPlanning(0));
                Assert.Throws<ArgumentNullException>(() => manager.CheckPlanning((Nesting_Row)null));
            }
        }
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        private static Task TaskOf(int startHour, int hours)
        {
            return new Task(new TaskItem { Start = Day.AddHours(startHour), Effort = TimeSpan.FromHours(hours) });
        }

        // The automatic scheduling of a resource, as the production plan runs it on the tasks its dialog returns: the
        // tasks follow one another from the chosen start, a task that fits before the locked time stays there, and one
        // that would run into it goes after the locked tasks, whose overlapping times count as one block.
        [Fact]
        public void Auto_scheduling_places_the_tasks_in_turn_around_the_locked_time()
        {
            var locked = new List<Task> { TaskOf(10, 2), TaskOf(11, 2) };
            var first = TaskOf(0, 1);
            var second = TaskOf(0, 2);
            var third = TaskOf(0, 1);

            new AutoScheduling(locked).Schedule(Day.AddHours(8), new[] { first, second, third });

            Assert.Equal(Day.AddHours(8), first.Start);
            Assert.Equal(Day.AddHours(9), first.Finish);
            Assert.Equal(Day.AddHours(13), second.Start);
            Assert.Equal(Day.AddHours(15), second.Finish);
            Assert.Equal(Day.AddHours(15), third.Start);
            Assert.Throws<ArgumentNullException>(() => new AutoScheduling(null));
        }

        // A task that exactly fills the gap between two locked times goes into that gap, not after the locked tasks.
        [Fact]
        public void Auto_scheduling_puts_a_task_in_a_gap_it_fills_exactly()
        {
            var task = TaskOf(0, 2);

            new AutoScheduling(new List<Task> { TaskOf(9, 1), TaskOf(12, 1) }).Schedule(Day.AddHours(8), new[] { task });

            Assert.Equal(Day.AddHours(10), task.Start);
        }
        // The planning-project composer, as the provisional plan opens it (its manager listens to the standard plans'
        // tree): each row gets a check box, a template (a root row) the template image and a task under it the task image.
        [Fact]
        public void Composer_tree_gives_templates_and_tasks_their_check_boxes_and_images()
        {
            var manager = (FormPlanningProjectComposerManager)FormatterServices.GetUninitializedObject(typeof(FormPlanningProjectComposerManager));
            var tree = new AdvTree();
            tree.BeforeNodeInsert += (TreeNodeCollectionEventHandler)Delegate.CreateDelegate(
                typeof(TreeNodeCollectionEventHandler), manager, "sptvSourcePlPs_BeforeNodeInsert");

            var template = new Node("Standard A");
            tree.Nodes.Add(template);
            var task = new Node("Cutting");
            template.Nodes.Add(task);

            Assert.True(template.CheckBoxVisible);
            Assert.True(task.CheckBoxVisible);
            Assert.Equal(0, template.ImageIndex);
            Assert.Equal(1, task.ImageIndex);
        }
        // A load line added to a task in the edit dialog that the plans open belongs to the task's planning project.
        [Fact]
        public void A_load_line_added_to_a_task_belongs_to_the_tasks_project()
        {
            var tasks = new NormeLin.SP_DataTable("Task");
            tasks.Columns.Add("PLP_ID", typeof(int));
            tasks.Columns.Add("TSK_DURATION", typeof(double));
            var task = new NormeLin.Plm.Plan.Task.Task_Row(tasks);
            task.PLP_ID = 7;
            task.TSK_DURATION = 8.0;
            var lines = new NormeLin.SP_DataTable("TASK_ITEM");
            lines.Columns.Add("TSK_ID", typeof(int));
            lines.Columns.Add("PLP_ID", typeof(int));
            lines.Columns.Add("TSI_LOAD", typeof(double));
            var items = new NormeLin.Plm.Plan.TaskItem.TaskItem_Table(lines);
            var line = new NormeLin.Plm.Plan.TaskItem.TaskItem_Row(items.GetTable());
            var manager = (FormEditScheduledTaskManager)FormatterServices.GetUninitializedObject(typeof(FormEditScheduledTaskManager));
            typeof(FormEditScheduledTaskManager).GetField("taskRow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, task);
            typeof(FormEditScheduledTaskManager).GetField("_viewTaskItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, items.GetView());

            typeof(FormEditScheduledTaskManager).GetMethod("AddingNewTskItem", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { null, new System.ComponentModel.AddingNewEventArgs(line) });

            Assert.Equal(7, line["PLP_ID"]);
        }
        private static void Click(object manager, string handler)
        {
            manager.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { null, EventArgs.Empty });
        }

        // The production planning-project builder, as the production plan opens it (its dialog lists the jobs or the
        // nestings that the load worker read, one row each): select all, invert and a row checked by hand, then OK gives the
        // ids of the checked rows in the mode chosen (here the nestings' ids) and closes the dialog with OK.
        [Fact]
        public void Builder_returns_the_ids_of_the_checked_rows_in_the_mode_chosen()
        {
            using (var form = new FormProductionPlanningProjectBuilder())
            {
                var manager = (FormProductionPlanningProjectBuilderManager)FormatterServices.GetUninitializedObject(typeof(FormProductionPlanningProjectBuilderManager));
                Type type = manager.GetType();
                while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                    type = type.BaseType;
                type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);
                var jobs = new DevComponents.DotNetBar.ComboBoxItem();
                var nestings = new DevComponents.DotNetBar.ComboBoxItem();
                typeof(FormProductionPlanningProjectBuilderManager).GetField("_selectMefItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, jobs);
                typeof(FormProductionPlanningProjectBuilderManager).GetField("_selectNestingItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, nestings);
                form.cbSelectMode.Items.Add(jobs);
                form.cbSelectMode.Items.Add(nestings);
                form.cbSelectMode.SelectedItem = nestings;

                var rows = new DataTable();
                rows.Columns.Add("MefId", typeof(int));
                rows.Columns.Add("NestingId", typeof(int));
                var nodes = new List<Node>();
                for (int i = 1; i <= 3; i++)
                {
                    var node = new Node { DataKey = rows.Rows.Add(100 + i, 200 + i), CheckBoxVisible = true };
                    form.tvData.Nodes.Add(node);
                    nodes.Add(node);
                }

                Click(manager, "BtnSelectAllOnClick");
                Assert.True(nodes.TrueForAll(n => n.Checked));
                Click(manager, "BtnSelectionInvertOnClick");
                Assert.True(nodes.TrueForAll(n => !n.Checked));
                nodes[1].Checked = true;
                Click(manager, "BtnOkOnClick");

                Assert.Equal(MefBuilderMode.Nesting, manager.Mode);
                Assert.Equal(new[] { 202 }, manager.SelectedElement);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
        }
    }
}

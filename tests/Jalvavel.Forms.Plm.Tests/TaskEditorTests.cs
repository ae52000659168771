using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using NormeLin;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class TaskEditorTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The task editor's standard form cannot be made under Mono: the form stands uninitialized with the controls its manager
        // reads, the manager in the mode and link its opener gives.
        private static FormTaskEditorManager Manager(PlanningProjectMode mode, PlanningProjectBindingType binding, Task_Row task, out FormTaskEditor form)
        {
            form = (FormTaskEditor)FormatterServices.GetUninitializedObject(typeof(FormTaskEditor));
            SetField(form, "bsFormEdit", new BindingSource { DataSource = new List<Task_Row> { task } });
            form.dbstbPlanProjectBinding = new DBSearchTextBox();
            form.dbstbTaskBinding = new DBSearchTextBox();
            form.lblPlanProjectBinding = new DevComponents.DotNetBar.LabelX();
            form.lblTaskBinding = new DevComponents.DotNetBar.LabelX();
            var manager = (FormTaskEditorManager)FormatterServices.GetUninitializedObject(typeof(FormTaskEditorManager));
            SetField(manager, "form", form);
            SetField(manager, "mode", mode);
            SetField(manager, "bindingType", binding);
            SetField(manager, "planProjectBindingId", 7);
            return manager;
        }

        private static void Move(FormTaskEditorManager manager, string handler, int rscId)
        {
            typeof(FormTaskEditorManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, new SPRowMoveEventArgs(rscId.ToString()) });
        }

        // A resource moved out of the task's list leaves it; one the task does not hold changes nothing.
        [Fact]
        public void A_resource_moved_out_leaves_the_task()
        {
            var task = new Task_Row();
            task.InclRsc.Add(1);
            task.InclRsc.Add(2);
            var manager = Manager(PlanningProjectMode.Create, PlanningProjectBindingType.Project, task, out _);

            Move(manager, "SdResourceAllowed_DestRemove", 1);
            Move(manager, "SdResourceAllowed_DestRemove", 5);

            Assert.Equal(new[] { 2 }, task.InclRsc.ToArray());
        }

        // Entering the link box restricts it to the chosen project: by its key field under a project link, by the project's
        // name and id under a task link, the other restriction cleared.
        [Fact]
        public void Entering_the_link_box_restricts_it_to_the_chosen_project()
        {
            var manager = Manager(PlanningProjectMode.Create, PlanningProjectBindingType.Project, new Task_Row(), out var form);
            SetField(form.dbstbPlanProjectBinding, "sValeurCle", "7");
            form.dbstbTaskBinding.UserControlLockKey1 = new ValvoNia.Base.Element("Old", 3);

            typeof(FormTaskEditorManager).GetMethod("DbstbRefConstituant_Enter", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Equal("7", form.dbstbTaskBinding.UserControlLockField1);
            Assert.Null(form.dbstbTaskBinding.UserControlLockKey1);

            SetField(manager, "bindingType", PlanningProjectBindingType.Task);
            typeof(FormTaskEditorManager).GetMethod("DbstbRefConstituant_Enter", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Null(form.dbstbTaskBinding.UserControlLockField1);
            Assert.Equal(7, form.dbstbTaskBinding.UserControlLockKey1.ID);
        }

        // Editing a task shows no link: the link boxes and their labels are hidden.
        [Fact]
        public void Editing_a_task_hides_its_links()
        {
            var manager = Manager(PlanningProjectMode.Edition, PlanningProjectBindingType.Project, new Task_Row(), out var form);

            typeof(FormTaskEditorManager).GetMethod("UpdateLink", Private).Invoke(manager, null);

            Assert.False(form.dbstbPlanProjectBinding.Visible);
            Assert.False(form.dbstbTaskBinding.Visible);
            Assert.False(form.lblPlanProjectBinding.Visible);
            Assert.False(form.lblTaskBinding.Visible);
        }
    }
}

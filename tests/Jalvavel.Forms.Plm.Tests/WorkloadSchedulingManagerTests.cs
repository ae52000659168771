using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using NormeLin.Plm.Feedback.Feedback_Type;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkloadSchedulingManagerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly WeekNumber Week = WeekNumber.GetWeekNumber(new DateTime(2026, 12, 14));

        // The workload scheduling manager as the screen holds it once loaded: its workstation resources and display mode
        // (the standard form cannot be made under Mono, so the manager stands uninitialized with the fields its path reads).
        private static FormWorkloadSchedulingManager Manager(List<WorkloadSchedulingResource> resources, FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode mode)
        {
            var manager = (FormWorkloadSchedulingManager)FormatterServices.GetUninitializedObject(typeof(FormWorkloadSchedulingManager));
            typeof(FormWorkloadSchedulingManager).GetField("_workloadSchedulingResources", Private).SetValue(manager, resources);
            typeof(FormWorkloadSchedulingManager).GetField("_workloadSchedulingDisplayMode", Private).SetValue(manager, mode);
            return manager;
        }

        private static WorkloadSchedulingResource Resource(int id, string name)
        {
            var resource = new WorkloadSchedulingResource(new CalendarView { CalendarModel = new CalendarModel() }, name, id, 0, Week, -1, false, false, false);
            resource.SetSelectedWeek(Week);
            return resource;
        }

        private static object Invoke(FormWorkloadSchedulingManager manager, string name, params object[] args)
            => typeof(FormWorkloadSchedulingManager).GetMethod(name, Private).Invoke(manager, args);

        // Dragging a scheduled item from the operations grid (the grids' drag start reads each selected row so): in the
        // week view the item gives its quantity and its workstation, found by name whatever the case and named as the
        // resource spells it, the item itself kept as the original; in the day view a scheduled item is not taken.
        [Fact]
        public void A_dragged_scheduled_item_keeps_its_quantity_and_finds_its_workstation_by_name_in_the_week_view_only()
        {
            WorkloadSchedulingResource drill = Resource(6, "Drill 6");
            WorkloadSchedulingResource saw = Resource(5, "Saw 5");
            var itemArgs = new WorkloadSchedulingResourceArgs
            {
                Name = "SAW 5",
                ProcessingName = "P1",
                ProcessingQty = 3.5,
                ProcessingDuration = 600,
                DayOfWeek = DayOfWeek.Tuesday,
                ProcessingType = WorkloadSchedulingDay.ProcessingTypeSchedule.Part,
                WorkloadSchedulingResource = saw,
            };
            ProductionItem item = saw.AddProductItem(itemArgs, Week.Number, Week.Year, DayOfWeek.Tuesday);
            var row = new DataGridViewRow { Tag = item };

            var manager = Manager(new List<WorkloadSchedulingResource> { drill, saw }, FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Week);
            var args = (WorkloadSchedulingResourceArgs)Invoke(manager, "GetWorkloadSchedulingResourceArgs", row);
            Assert.Same(saw, args.WorkloadSchedulingResource);
            Assert.Equal("Saw 5", args.Name);
            Assert.Equal(3.5, args.ProcessingQty);
            Assert.Same(item, args.OriginalProductionItem);

            manager = Manager(new List<WorkloadSchedulingResource> { drill, saw }, FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Day);
            Assert.Null(Invoke(manager, "GetWorkloadSchedulingResourceArgs", row));
            Assert.Null(Invoke(manager, "GetWorkloadSchedulingResourceArgs", new object[] { null }));
        }

        // The feedback-type choice's filter on the lists: no type chosen shows none (id 0), the "all" entry (-1) alone
        // filters nothing, otherwise the chosen ids.
        [Fact]
        public void The_feedback_filter_keeps_the_chosen_types()
        {
            var manager = Manager(new List<WorkloadSchedulingResource>(), FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Week);
            typeof(FormWorkloadSchedulingManager).GetField("_feedbackTypeTbl", Private).SetValue(manager, new Feedback_Type_Table());
            FieldInfo ids = typeof(FormWorkloadSchedulingManager).GetField("_feedbackTypeIdList", Private);

            ids.SetValue(manager, new List<int>());
            Assert.Equal("[FEEDBACK_ID] IN (0)", Invoke(manager, "BuildFilterFeedback"));
            ids.SetValue(manager, new List<int> { -1 });
            Assert.Equal("", Invoke(manager, "BuildFilterFeedback"));
            ids.SetValue(manager, new List<int> { 3, 7 });
            Assert.Equal("[FEEDBACK_ID] IN (3,7)", Invoke(manager, "BuildFilterFeedback"));
        }

        // The filter dialog's criteria once applied: each list gives its id column's condition, the workstation one
        // (built with its own leading "and" for the resource filter) joined like the others.
        [Fact]
        public void The_applied_filter_joins_phase_job_and_workstation_conditions()
        {
            var filter = new WorkloadSchedulingFilter();
            filter.PhaseList.AddRange(new[] { 3, 4 });
            filter.JobList.Add(5);
            filter.WorkstationList.Add(9);
            filter.SetFilterApply(true);

            Assert.Equal(" ph.ID_Phase in (3,4)  AND  j.ID_JOB in (5)  AND  (gfWs.ID_WS in (9) or todo.ID_WS in (9))", filter.GetFilterString(true));
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkResource;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlanAndResourceTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static TManager ManagerOf<TManager>(object form)
        {
            var manager = (TManager)FormatterServices.GetUninitializedObject(typeof(TManager));
            Type type = typeof(TManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // The resource event editor (as the resource calendar opens it): ticking "all day" on a 10:00-18:00 event of one
        // day makes it span that whole day, midnight to the next midnight, and locks the hour pickers.
        [Fact]
        public void All_day_event_spans_the_whole_day()
        {
            var form = (FormEditResourceEvent)FormatterServices.GetUninitializedObject(typeof(FormEditResourceEvent));
            form.dtiEventStartDate = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3, 10, 0, 0) };
            form.dtiEventEndDate = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3, 18, 0, 0) };
            form.dtiEventStartHour = new ElnoRa.SpDateTimeInput();
            form.dtiEventEndHour = new ElnoRa.SpDateTimeInput();
            form.cbEventAllDay = new CheckBoxX { CheckValueChecked = "Y" };
            form.cbEventAllDay.CheckValue = "Y";
            var manager = ManagerOf<FormEditResourceEventManager>(form);

            typeof(FormEditResourceEventManager).GetMethod("cbEventAllDay_CheckValueChanged", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(new DateTime(2026, 6, 3), form.dtiEventStartDate.Value);
            Assert.Equal(new DateTime(2026, 6, 4), form.dtiEventEndDate.Value);
            Assert.Equal(new DateTime(2026, 6, 4), form.dtiEventEndHour.Value);
            Assert.False(form.dtiEventStartHour.Enabled);
        }

        // The production-planning type picker: the nesting button answers OK with the nesting planning type.
        [Fact]
        public void Nesting_button_chooses_nesting_planning()
        {
            using (var form = new FormSelectProductionPlanningType())
            {
                var manager = ManagerOf<FormSelectProductionPlanningTypeManager>(form);

                typeof(FormSelectProductionPlanningTypeManager).GetMethod("btnNesting_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

                Assert.Equal(ValvoNia.Base.Enums.ProdPlanType.Nesting, manager.SelectedType);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        // The workload scheduling's slots (as its resource rows lay a week out): with half-hour slots, the fourth slot of
        // the Wednesday of a week runs from 01:30 to 02:00 that Wednesday, and asking again gives the same slot.
        [Fact]
        public void Fourth_half_hour_slot_of_a_day_runs_from_half_past_one()
        {
            var week = ValvoNia.Base.Tools.WeekNumber.GetWeekNumber(new DateTime(2026, 6, 3));
            var slots = new SlotManager(30, week);
            DateTime wednesday = new DateTime(2026, 6, 3);

            Slot slot = slots.GetSlot(DayOfWeek.Wednesday, 3);

            Assert.Equal(wednesday.AddMinutes(90), slot.Start);
            Assert.Equal(wednesday.AddMinutes(120), slot.End);
            Assert.Same(slot, slots.GetSlot(DayOfWeek.Wednesday, 3));
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Plm.WorkResource;
using Xunit;
using CalendarView = DevComponents.DotNetBar.Schedule.CalendarView;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ResourceCalendarTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The screens' standard forms cannot be made under Mono, so each manager is built uninitialized over the
        // controls its handlers use, and its handlers are joined to them as its HandleEvents joins them.
        private static TManager ManagerOf<TManager>(object form)
        {
            var manager = (TManager)FormatterServices.GetUninitializedObject(typeof(TManager));
            Type type = typeof(TManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static TDelegate Handler<TDelegate>(object manager, string name) where TDelegate : Delegate
        {
            return (TDelegate)Delegate.CreateDelegate(typeof(TDelegate), manager, manager.GetType().GetMethod(name, Private));
        }

        // The resource calendar (the production plan opens it): the view selector and the calendar follow each other,
        // the selector's week shows the week view and the calendar's month view sets the selector to month.
        [Fact]
        public void The_view_selector_and_the_calendar_follow_each_other()
        {
            var form = (FormResourceCalendar)FormatterServices.GetUninitializedObject(typeof(FormResourceCalendar));
            form.cvSchedule = new CalendarView();
            form.calendarViewSelector = new CalendarViewSelector();
            var manager = ManagerOf<FormResourceCalendarManager>(form);
            form.calendarViewSelector.ValueChanged += Handler<EventHandler>(manager, "OnCalendarViewSelector_ValueChanged");
            form.cvSchedule.SelectedViewChanged += Handler<EventHandler<SelectedViewEventArgs>>(manager, "OnCvScheduleSelectedViewChanged");

            form.calendarViewSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Week;
            Assert.Equal(eCalendarView.Week, form.cvSchedule.SelectedView);

            form.cvSchedule.SelectedView = eCalendarView.Month;
            Assert.Equal(ElnoRa.Data.Alridex.Plan.CalendarView.Month, form.calendarViewSelector.Value);
            Assert.Equal(eCalendarView.Month, form.cvSchedule.SelectedView);
        }

        // The zoom slider shortens the slots as it rises: 5 gives the 30-minute slots the calendar opens with, 20 gives 15.
        [Fact]
        public void The_zoom_slider_sets_the_slot_length()
        {
            var form = (FormResourceCalendar)FormatterServices.GetUninitializedObject(typeof(FormResourceCalendar));
            form.cvSchedule = new CalendarView();
            form.sldZoom = new Slider { Maximum = 30 };
            var manager = ManagerOf<FormResourceCalendarManager>(form);
            form.sldZoom.ValueChanged += Handler<EventHandler>(manager, "OnSldZoomValueChanged");

            form.sldZoom.Value = 5;
            Assert.Equal(30, form.cvSchedule.TimeSlotDuration);
            form.sldZoom.Value = 20;
            Assert.Equal(15, form.cvSchedule.TimeSlotDuration);
        }

        // The schedule screen keeps a time selection within the day it starts on: an end dragged from Monday 08:00 to
        // Wednesday 17:00 comes back to Monday 17:00.
        [Fact]
        public void A_time_selection_stays_within_its_first_day()
        {
            var form = (FormSchedule)FormatterServices.GetUninitializedObject(typeof(FormSchedule));
            form.calView = new CalendarView();
            var manager = ManagerOf<FormScheduleManager>(form);
            form.calView.DateSelectionEndChanged += Handler<EventHandler<DateSelectionEventArgs>>(manager, "calView_DateSelectionEndChanged");
            form.calView.DateSelectionStartChanged += Handler<EventHandler<DateSelectionEventArgs>>(manager, "calView_DateSelectionStartChanged");

            form.calView.DateSelectionStart = new DateTime(2026, 6, 1, 8, 0, 0);
            form.calView.DateSelectionEnd = new DateTime(2026, 6, 3, 17, 0, 0);

            Assert.Equal(new DateTime(2026, 6, 1, 17, 0, 0), form.calView.DateSelectionEnd);
            Assert.Equal(new DateTime(2026, 6, 1, 8, 0, 0), form.calView.DateSelectionStart);
        }
    }
}

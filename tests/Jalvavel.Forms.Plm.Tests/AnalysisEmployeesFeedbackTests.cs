using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using Jalvavel.Forms.Plm.Analysis.Employee;
using NormeLin;
using NormeLin.Plm.EmployeeActivity;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisEmployeesFeedbackTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetBaseField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Call(FormEmployeesFeedbackManager manager, string name, params object[] args)
            => typeof(FormEmployeesFeedbackManager).GetMethod(name, Private).Invoke(manager, args);

        // The employees feedback screen (the analysis main screen opens it; its standard form cannot be made under Mono,
        // so the manager is built uninitialized over a form holding the controls a test reads, with its save list and
        // the set of discarded production checks as its constructor leaves them).
        private static FormEmployeesFeedbackManager Manager(out FormEmployeesFeedback form, out SP_Database database, out HashSet<int> discarded)
        {
            form = (FormEmployeesFeedback)FormatterServices.GetUninitializedObject(typeof(FormEmployeesFeedback));
            var manager = (FormEmployeesFeedbackManager)FormatterServices.GetUninitializedObject(typeof(FormEmployeesFeedbackManager));
            SetBaseField(manager, "form", form);
            database = new SP_Database();
            SetBaseField(manager, "SpDatabase", database);
            discarded = new HashSet<int>();
            typeof(FormEmployeesFeedbackManager).GetField("deletedCheckingIds", Private).SetValue(manager, discarded);
            return manager;
        }

        // The employee's attendance of the period: two days clocked in and out by the badge reader (source 2), saved once.
        private static EmployeeActivity_Table Attendance()
        {
            var dt = new SP_DataTable("EMPLOYEE_ACTIVITY") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("EMA_ID", typeof(int));
            dt.Columns.Add("EMA_DAT_IN", typeof(DateTime));
            dt.Columns.Add("EMA_DAT_OUT", typeof(DateTime));
            dt.Columns.Add("EMA_OUT_MANUAL", typeof(int));
            dt.Rows.Add(7, new DateTime(2026, 1, 5, 8, 0, 0), new DateTime(2026, 1, 5, 16, 0, 0), 2);
            dt.Rows.Add(8, new DateTime(2026, 1, 6, 8, 0, 0), new DateTime(2026, 1, 6, 16, 0, 0), 2);
            dt.AcceptChanges();
            return new EmployeeActivity_Table(dt);
        }

        // Saving: a clock-out corrected on the screen is marked as entered by hand; a day left as the badge reader gave it
        // keeps its source. (The discarded production checks would be deleted ahead of the tables: that command needs
        // the database connection, whose settings are hidden strings here.)
        [Fact]
        public void A_save_marks_only_the_corrected_clock_outs_as_entered_by_hand()
        {
            var manager = Manager(out _, out SP_Database database, out _);
            EmployeeActivity_Table attendance = Attendance();
            typeof(FormEmployeesFeedbackManager).GetField("employeeActivities", Private).SetValue(manager, attendance);
            attendance[0].EMA_DAT_OUT = new DateTime(2026, 1, 5, 17, 0, 0);

            var save = new CancelEventArgs();
            Call(manager, "BeforeSave", save);

            Assert.False(save.Cancel);
            Assert.Equal(1, Convert.ToInt32(attendance[0].EMA_OUT_MANUAL));
            Assert.Equal(2, Convert.ToInt32(attendance[1].EMA_OUT_MANUAL));
            Assert.Empty(database.dbcExecBeforeFirstTable);
        }

        [Fact]
        public void A_cancel_forgets_the_discarded_checks_so_the_next_save_deletes_none()
        {
            var manager = Manager(out _, out SP_Database database, out HashSet<int> discarded);
            discarded.Add(42);

            Call(manager, "Cancel");
            Call(manager, "BeforeSave", new CancelEventArgs());

            Assert.Empty(discarded);
            Assert.Empty(database.dbcExecBeforeFirstTable);
        }

        [Fact]
        public void Checking_an_employee_in_or_out_takes_the_right_to_create()
        {
            var manager = Manager(out FormEmployeesFeedback form, out _, out _);
            form.btnAttActivate = new ButtonItem();
            form.btnAttDeactivate = new ButtonItem();
            var function = new Function { bModification = true, bCreation = false };
            typeof(FormEmployeesFeedbackManager).GetField("function", Private).SetValue(manager, function);

            Assert.False((bool)Call(manager, "IsDisabled", form.btnAttActivate));
            function.bCreation = true;
            Assert.True((bool)Call(manager, "IsDisabled", form.btnAttActivate));
            Assert.True((bool)Call(manager, "IsDisabled", form.btnAttDeactivate));
        }

        [Fact]
        public void The_zoom_slider_shortens_the_calendar_slots_as_it_rises()
        {
            var manager = Manager(out FormEmployeesFeedback form, out _, out _);
            form.cvSchedule = new CalendarView();
            form.sldZoom = new Slider { Maximum = 30, Value = 10 };

            Call(manager, "OnSldZoomChanged", form.sldZoom, EventArgs.Empty);
            Assert.Equal(25, form.cvSchedule.TimeSlotDuration);
            form.sldZoom.Value = 30;
            Call(manager, "OnSldZoomChanged", form.sldZoom, EventArgs.Empty);
            Assert.Equal(5, form.cvSchedule.TimeSlotDuration);
        }
    }
}

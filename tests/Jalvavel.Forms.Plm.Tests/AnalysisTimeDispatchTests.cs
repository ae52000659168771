using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Analysis.Employee;
using NormeLin.Base.Employee;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisTimeDispatchTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetBaseField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The time dispatch screen (the employees feedback screen opens it for an employee and a week; its standard form
        // cannot be made under Mono, so the manager is built uninitialized over the form's Monday labels, error provider
        // and period bar, the bar made by its base only: its own constructor reads the culture, a hidden string). The
        // employee's week stands in a table (Monday: 8 h present, 7 h booked on jobs, so 1 h left) that the manager
        // watches as its load completion does; the Monday dispatched time is then edited in the row.
        private static FormTimeDispatchManager EditMondayDispatch(double dispatchedSeconds, out FormTimeDispatch form, out Employee_Table employees)
        {
            form = (FormTimeDispatch)FormatterServices.GetUninitializedObject(typeof(FormTimeDispatch));
            form.lblMonTimeDispatched = new LabelX();
            form.lblMonDayNum = new LabelX { Tag = new DateTime(2026, 1, 5) };
            form.errorProvider1 = new ElnoRa.ErrorProvider();
            form.periodToolBar1 = (ElnoRa.Data.Alridex.PeriodToolBar)FormatterServices.GetUninitializedObject(typeof(ElnoRa.Data.Alridex.PeriodToolBar));
            typeof(Bar).GetConstructor(Type.EmptyTypes).Invoke(form.periodToolBar1, null);
            var dt = new NormeLin.SP_DataTable("EMPLOYEE") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in new[] { "DAYNUM", "ATTENDANCE_DUR", "COM_DUR", "COM_EXTRA_DUR", "COM_ID", "WS_ID" })
                dt.Columns.Add(column, typeof(double));
            dt.Rows.Add(1, 28800, 25200, 0, 3, 4);
            employees = new Employee_Table(dt);
            var manager = (FormTimeDispatchManager)FormatterServices.GetUninitializedObject(typeof(FormTimeDispatchManager));
            SetBaseField(manager, "form", form);
            SetBaseField(manager, "_ribbonToolPanel", FormatterServices.GetUninitializedObject(typeof(ElnoRa.RibbonToolPanel)));
            typeof(FormTimeDispatchManager).GetField("employees", Private).SetValue(manager, employees);
            employees.ListChanged += (ListChangedEventHandler)Delegate.CreateDelegate(typeof(ListChangedEventHandler), manager,
                typeof(FormTimeDispatchManager).GetMethod("_employees_ListChanged", Private));

            employees[0].COM_EXTRA_DUR = dispatchedSeconds;
            return manager;
        }

        [Fact]
        public void A_dispatched_time_within_the_days_leftover_shows_on_the_day_and_locks_the_period_until_saved()
        {
            EditMondayDispatch(1800, out FormTimeDispatch form, out Employee_Table employees);

            Assert.Contains("00:30:00", form.lblMonTimeDispatched.Text);
            Assert.False(form.errorProvider1.HasError);
            Assert.True(employees.PendingChanges);
            Assert.False(form.periodToolBar1.Enabled);
        }

        [Fact]
        public void A_dispatched_time_above_the_days_leftover_marks_the_day_and_the_save_is_refused()
        {
            var manager = EditMondayDispatch(7200, out FormTimeDispatch form, out Employee_Table employees);

            Assert.True(form.errorProvider1.HasError);
            var save = new CancelEventArgs();
            typeof(FormTimeDispatchManager).GetMethod("BeforeSave", Private).Invoke(manager, new object[] { save });
            Assert.True(save.Cancel);
        }
    }
}

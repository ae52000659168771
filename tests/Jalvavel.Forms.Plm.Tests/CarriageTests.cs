using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Ship;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageStatus;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class CarriageTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The carriage screen shows the forecast duration (minutes) as whole days plus a time of day, and writes
        // what the user sets there back into the carriage in minutes.
        [Fact]
        public void Carriage_duration_is_shown_as_days_and_time_and_saved_in_minutes()
        {
            var form = (FormCarriage)FormatterServices.GetUninitializedObject(typeof(FormCarriage));
            form.iiDurationDays = new ElnoRa.SpIntegerInput();
            form.tsiDurationTime = new LongTimeSpanEdit();
            Carriage_Row carriage = Carriage(3480, 0);
            FormCarriageManager manager = Manager(form, carriage);

            Invoke(manager, "BuildDurationControlsFromTable");

            Assert.Equal(2, form.iiDurationDays.Value);
            Assert.Equal(TimeSpan.FromHours(10), form.tsiDurationTime.TimeSpanValue);

            typeof(FormCarriageManager).GetField("bLoadingForm", Private).SetValue(manager, false);
            form.iiDurationDays.Value = 1;
            Invoke(manager, "CalcCarriageDuration");

            Assert.Equal(1440 + 600, Convert.ToInt32(carriage.CAR_DUR_FCAST));
        }

        // The employee of a carriage is the one of its current status row: the sent row for a sent carriage; a
        // pending carriage has none.
        [Fact]
        public void Carriage_employee_is_the_one_of_its_current_status()
        {
            var form = (FormCarriage)FormatterServices.GetUninitializedObject(typeof(FormCarriage));
            form.bsCarriageStatusChecked = new BindingSource();
            form.bsCarriageStatusSent = new BindingSource();
            form.bsCarriageStatusDelivered = new BindingSource();
            var statuses = new DataTable();
            statuses.Columns.Add("CAR_ID", typeof(int));
            statuses.Columns.Add("CAS_STA", typeof(int));
            statuses.Columns.Add("EMP_ID", typeof(int));
            statuses.Rows.Add(5, 1, 7);
            statuses.Rows.Add(5, 2, 9);
            form.bsCarriageStatusChecked.DataSource = new CarriageStatus_Row(statuses.Rows[0]);
            form.bsCarriageStatusSent.DataSource = new CarriageStatus_Row(statuses.Rows[1]);

            Assert.Equal(9, Invoke(Manager(form, Carriage(0, (int)ValvoNia.Base.Enums.PackageStatus.Sent)), "GetEmployeeId"));
            Assert.Equal(DBNull.Value, Invoke(Manager(form, Carriage(0, (int)ValvoNia.Base.Enums.PackageStatus.Pending)), "GetEmployeeId"));
        }

        private static Carriage_Row Carriage(int durationMinutes, int status)
        {
            var table = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            table.Columns.Add("CAR_ID", typeof(int));
            table.Columns.Add("CAR_DUR_FCAST", typeof(int));
            table.Columns.Add("CAR_STA", typeof(int));
            table.Rows.Add(5, durationMinutes, status);
            table.AcceptChanges();
            return new Carriage_Table(table).GetFirst();
        }

        private static FormCarriageManager Manager(FormCarriage form, Carriage_Row carriage)
        {
            var manager = (FormCarriageManager)FormatterServices.GetUninitializedObject(typeof(FormCarriageManager));
            Type type = typeof(FormCarriageManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormCarriageManager).GetField("_FormulaireCarriage", Private).SetValue(manager, carriage);
            return manager;
        }

        private static object Invoke(FormCarriageManager manager, string method)
        {
            return typeof(FormCarriageManager).GetMethod(method, Private).Invoke(manager, null);
        }
    }
}

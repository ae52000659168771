using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Ship;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.VehicleClass;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class CarriageScreenTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The shipping screen opens a carriage of its grid with the grid's table and row: the carriage screen edits that
        // very row when it is in the table and matches the keys opened (company, carriage).
        [Fact]
        public void Opening_a_carriage_of_the_given_table_edits_the_given_row()
        {
            Carriage_Table carriages = Carriages(0);
            Carriage_Row row = carriages.SelectFirst("CAR_ID = 5");
            FormCarriageManager manager = Manager(null);
            manager.CarriageTable = carriages;
            manager.CarriageRow = row;
            Field(manager.GetType().BaseType, "LockStandard").SetValue(manager, new LockStandard());

            typeof(FormCarriageManager).GetMethod("Open", Private, null, new[] { typeof(string), typeof(string) }, null)
                .Invoke(manager, new object[] { "1", "5" });

            Assert.Same(row, Field(typeof(FormCarriageManager), "_FormulaireCarriage").GetValue(manager));
        }

        // Choosing Sent on a carriage stored as pending marks its status changed and opens the tractor, real weight and
        // truck boxes for entry.
        [Fact]
        public void Choosing_the_sent_status_marks_it_changed_and_opens_the_sending_boxes()
        {
            var form = (FormCarriage)FormatterServices.GetUninitializedObject(typeof(FormCarriage));
            form.dbstbVHC_ID = new DBSearchTextBox { Enabled = false };
            form.tbmCAR_WGT_REAL = new TexteBoxMesure { Enabled = false };
            form.tbCAR_TRK = new SPTextBox { Enabled = false };
            FormCarriageManager manager = Manager(form);
            Carriage_Row carriage = Carriages((int)ValvoNia.Base.Enums.PackageStatus.Sent).SelectFirst("CAR_ID = 5");
            Field(typeof(FormCarriageManager), "_FormulaireCarriage").SetValue(manager, carriage);
            Field(typeof(FormCarriageManager), "_CarriageStatusTable").SetValue(manager,
                new CarriageStatus_Table(new SP_DataTable { ConnectionObject = new ConnectionMsSql() }));

            typeof(FormCarriageManager).GetMethod("CarriageRow_PropertyChanged", Private)
                .Invoke(manager, new object[] { carriage, new PropertyChangedEventArgs(nameof(Carriage_Row.CAR_STA)) });

            Assert.True(manager.StatusHasChanged);
            Assert.True(form.dbstbVHC_ID.Enabled && form.tbmCAR_WGT_REAL.Enabled && form.tbCAR_TRK.Enabled);
        }

        // A carriage of a road vehicle class carries vehicles: its vehicles tab shows and its vehicle rows stay.
        [Fact]
        public void A_carriage_of_a_road_vehicle_class_shows_its_vehicles_tab()
        {
            var form = (FormCarriage)FormatterServices.GetUninitializedObject(typeof(FormCarriage));
            form.tiVehicles = new TabItem { Visible = false };
            form.bsCarriageVehicleTable = new BindingSource();
            FormCarriageManager manager = Manager(form);
            Field(typeof(FormCarriageManager), "_FormulaireCarriage").SetValue(manager, Carriages(0).SelectFirst("CAR_ID = 5"));
            var classes = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            classes.Columns.Add("VHC_CLS_ID", typeof(int));
            classes.Columns.Add("VHC_CLS_MOD", typeof(int));
            classes.PrimaryKey = new[] { classes.Columns[0] };
            classes.Rows.Add(3, (int)ValvoNia.Base.Enums.CarriageMode.Road);
            classes.AcceptChanges();
            manager.VehicleClassTable = new VehicleClass_Table(classes);

            Assert.True((bool)typeof(FormCarriageManager).GetMethod("CarriageIsTransporting", Private).Invoke(manager, null));
            Assert.True(form.tiVehicles.Visible);
        }

        private static Carriage_Table Carriages(int status)
        {
            var table = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            table.Columns.Add("CAR_ID", typeof(int));
            table.Columns.Add("CPY_ID", typeof(int));
            table.Columns.Add("CAR_STA", typeof(int));
            table.Columns.Add("VHC_ID", typeof(int));
            table.Columns.Add("VHC_CLS_ID", typeof(int));
            table.Rows.Add(4, 1, 0, null, null);
            table.Rows.Add(5, 1, status, null, 3);
            table.AcceptChanges();
            return new Carriage_Table(table);
        }

        private static FormCarriageManager Manager(FormCarriage form)
        {
            var manager = (FormCarriageManager)FormatterServices.GetUninitializedObject(typeof(FormCarriageManager));
            Field(typeof(FormCarriageManager), "form").SetValue(manager, form);
            return manager;
        }

        private static FieldInfo Field(Type type, string name)
        {
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private);
        }
    }
}

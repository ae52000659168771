using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using NormeLin;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class VehicleTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The carriage screen's vehicle box opens the vehicle screen (FormVehiclesManager) and takes back the vehicle it
        // closes on: a vehicle read from the database is handed back as its id and name; one still being created (not
        // saved) hands back nothing.
        [Fact]
        public void Vehicle_screen_hands_back_a_saved_vehicle_and_nothing_for_an_unsaved_one()
        {
            var opened = new Vehicle_Table(Loaded(new[] { "VHC_ID", "VHC_NAM", "VHC_TYP" }, 14, "TRUCK 26T", 0));
            var manager = Manager<FormVehiclesManager, FormVehicles>();
            typeof(FormVehiclesManager).GetField("sVehicleClass_Table", Private).SetValue(manager, opened);
            typeof(FormVehiclesManager).GetField("svehicle_Row", Private).SetValue(manager, opened.GetFirst());
            Close(manager);
            FormRetour back = manager.FormRetour();
            Assert.Equal("14", back.ValCle);
            Assert.Equal("TRUCK 26T", back.ValText);

            // A new vehicle is made in the empty table that the factory reads for the id -1, as New does.
            var created = new Vehicle_Table(Loaded(new[] { "VHC_ID", "VHC_NAM", "VHC_TYP" }));
            var row = new Vehicle_Row(created.GetTable());
            created.NewRow(row);
            row.VHC_NAM = "NEW";
            manager = Manager<FormVehiclesManager, FormVehicles>();
            typeof(FormVehiclesManager).GetField("sVehicleClass_Table", Private).SetValue(manager, created);
            typeof(FormVehiclesManager).GetField("svehicle_Row", Private).SetValue(manager, row);
            Close(manager);
            Assert.Null(manager.FormRetour());
        }

        // The vehicle screen's class box opens the vehicle-class screen (FormVehicleClassesManager) the same way: a saved
        // class comes back as its id and name, a new class that was not saved hands back nothing.
        [Fact]
        public void Vehicle_class_screen_hands_back_a_saved_class_and_nothing_for_an_unsaved_one()
        {
            string[] columns = { "VHC_CLS_ID", "VHC_CLS_NAM", "VHC_CLS_MOD", "VHC_CLS_LEN", "VHC_CLS_WGT", "VHC_CLS_VOL" };
            var opened = new VehicleClass_Table(Loaded(columns, 3, "SEMI", 0, 13600, 26000, 90));
            var manager = Manager<FormVehicleClassesManager, FormVehicleClasses>();
            typeof(FormVehicleClassesManager).GetField("vehicleClassTable", Private).SetValue(manager, opened);
            typeof(FormVehicleClassesManager).GetField("vehicleClassRow", Private).SetValue(manager, opened.GetFirst());
            Close(manager);
            FormRetour back = manager.FormRetour();
            Assert.Equal("3", back.ValCle);
            Assert.Equal("SEMI", back.ValText);

            var created = new VehicleClass_Table(Loaded(columns));
            var row = new VehicleClass_Row(created.GetTable());
            created.NewRow(row);
            row.VHC_CLS_NAM = "NEW";
            manager = Manager<FormVehicleClassesManager, FormVehicleClasses>();
            typeof(FormVehicleClassesManager).GetField("vehicleClassTable", Private).SetValue(manager, created);
            typeof(FormVehicleClassesManager).GetField("vehicleClassRow", Private).SetValue(manager, row);
            Close(manager);
            Assert.Null(manager.FormRetour());
        }

        // A table as the factory reads it through the SQL Server connection: an int id first, then the columns, with the
        // given row (if any) unchanged since it was read.
        private static SP_DataTable Loaded(string[] columns, params object[] row)
        {
            var table = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            foreach (string column in columns)
                table.Columns.Add(column, column.EndsWith("_NAM") ? typeof(string) : typeof(int));
            if (row.Length > 0)
                table.Rows.Add(row);
            table.AcceptChanges();
            return table;
        }

        // A FormStandard cannot be created under Mono (its background worker asks user32 for the active window): the
        // manager holds a form built without its constructor, with the docking manager that closing saves (no docked panel).
        private static TManager Manager<TManager, TForm>() where TManager : FormStandardManager<TForm> where TForm : FormStandard
        {
            var form = (TForm)FormatterServices.GetUninitializedObject(typeof(TForm));
            typeof(FormStandard).GetField("dockingExtenderManager", Private)
                .SetValue(form, FormatterServices.GetUninitializedObject(typeof(SpDockingExtenderManager)));
            var manager = (TManager)FormatterServices.GetUninitializedObject(typeof(TManager));
            System.Type type = typeof(TManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static void Close(object manager)
        {
            manager.GetType().GetMethod("BeforeClose", Private, null, System.Type.EmptyTypes, null).Invoke(manager, null);
        }
    }
}

using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Inventory;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Base.Storage;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class InventoryTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static Storage_Table Storages(params object[][] rows)
        {
            var dt = new SP_DataTable("STORAGE") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("STR_ID", typeof(int));
            dt.Columns.Add("STR_NAM", typeof(string));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Storage_Table(dt);
        }

        private static FormMainInventoryManager Manager(FormMainInventory form, Storage_Table storages)
        {
            var manager = (FormMainInventoryManager)FormatterServices.GetUninitializedObject(typeof(FormMainInventoryManager));
            System.Type type = typeof(FormMainInventoryManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormMainInventoryManager).GetField("storages", Private).SetValue(manager, storages);
            return manager;
        }

        // The inventory screen is a FormStandard, which Mono cannot create: once open (AfterOpenAndNew) it fills its
        // location picker from the storages it loaded, one entry per storage, its name shown; reopened on an empty table,
        // it leaves the picker as it was.
        [Fact]
        public void The_location_picker_lists_the_loaded_storages_and_an_empty_load_keeps_it()
        {
            var form = (FormMainInventory)FormatterServices.GetUninitializedObject(typeof(FormMainInventory));
            using (form.sdLocation = new SourceDest())
            {
                var manager = Manager(form, Storages(new object[] { 1, "Yard A" }, new object[] { 2, "Hall B" }));
                MethodInfo fillLocations = typeof(FormMainInventoryManager).GetMethod("FillLocations", Private);

                fillLocations.Invoke(manager, null);
                Assert.Equal(new[] { "Hall B", "Yard A" }, form.sdLocation.GetItems(SourceDest.TargetLv.Source).Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

                typeof(FormMainInventoryManager).GetField("storages", Private).SetValue(manager, Storages());
                fillLocations.Invoke(manager, null);
                Assert.Equal(2, form.sdLocation.GetItems(SourceDest.TargetLv.Source).Count);
            }
        }
    }
}

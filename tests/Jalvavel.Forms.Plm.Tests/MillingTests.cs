using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.ProjectManager;
using NormeLin.Base.ToolMill;
using NormeLin.MySQL;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class MillingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Every load of the screen reads through the same connection.
        private static readonly ConnectionMySQL Connection = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306");

        // The milling-tool screen loads the company's tools and adds, as new unsaved rows, the tools its milling macros
        // use that the database lacks. When the load completes, the loaded table becomes the only table the screen
        // saves (a previous load's table is dropped), and rows added from the macros turn Save and Cancel on at once.
        [Fact]
        public void Milling_load_keeps_only_the_new_table_and_offers_to_save_the_tools_added_from_the_macros()
        {
            var manager = Manager(out FormMilling form, out NormeLin.SP_Database database);
            var previous = Tools();
            database.Add(previous);
            var loaded = Tools(new object[] { "C", "MILL0", 1 });
            // A tool its macros use that the database lacks: a new, unsaved row, added as the load adds it.
            loaded.NewRow(new ToolMill_Row(loaded.GetTable()) { TOM_NAM = "MILL1", TOM_CAT = "C" }, true);

            Completed(manager, loaded);

            Assert.Equal(1, database.Count);
            Assert.True(database.Contains(loaded));
            Assert.False(database.Contains(previous));
            Assert.True(form.tsBtnSave.Enabled);
            Assert.True(form.tsBtnCancel.Enabled);
        }

        // A load with no tool added from the macros leaves Save and Cancel as they were.
        [Fact]
        public void Milling_load_without_added_tools_leaves_save_off()
        {
            var manager = Manager(out FormMilling form, out NormeLin.SP_Database database);

            database.Add(Tools());

            Completed(manager, Tools(new object[] { "C", "MILL0", 1 }));

            Assert.Equal(1, database.Count);
            Assert.False(form.tsBtnSave.Enabled);
            Assert.False(form.tsBtnCancel.Enabled);
        }

        // The company's tools as ToolMill_Factory.GetForCpy gives them, all stored.
        private static ToolMill_Table Tools(params object[][] rows)
        {
            var dt = new NormeLin.SP_DataTable("TOOL_MILL") { ConnectionObject = Connection };
            dt.Columns.Add("TOM_CAT", typeof(string));
            dt.Columns.Add("TOM_NAM", typeof(string));
            dt.Columns.Add("CPY_ID", typeof(int));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            dt.AcceptChanges();
            return new ToolMill_Table(dt);
        }

        private static void Completed(FormMillingManager manager, ToolMill_Table table)
        {
            typeof(FormMillingManager).GetMethod("dgvToolMill_LoadDataAutoCompleted", Private)
                .Invoke(manager, new object[] { null, new LoadDataAutoCompletedEventArgs(null, null, table, null) });
        }

        // The manager on a form holding only its save and cancel buttons: the form's designer reads hidden strings, and
        // the manager's constructor its lock name from a text table that did not come.
        private static FormMillingManager Manager(out FormMilling form, out NormeLin.SP_Database database)
        {
            form = (FormMilling)FormatterServices.GetUninitializedObject(typeof(FormMilling));
            form.tsBtnSave = new ButtonItem { Enabled = false };
            form.tsBtnCancel = new ButtonItem { Enabled = false };
            var manager = (FormMillingManager)FormatterServices.GetUninitializedObject(typeof(FormMillingManager));
            Type type = typeof(FormMillingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            database = new NormeLin.SP_Database();
            type = typeof(FormMillingManager);
            while (type.GetField("SpDatabase", Private) == null)
                type = type.BaseType;
            type.GetField("SpDatabase", Private).SetValue(manager, database);
            return manager;
        }
    }
}

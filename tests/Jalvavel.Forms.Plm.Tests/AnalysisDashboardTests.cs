using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using NormeLin;
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisDashboardTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The dashboard screen (FormDashboardManager; a FormStandard cannot be created under Mono, so the manager is
        // uninitialized over a form holding its lists and buttons) over a dashboard (id 7) just opened with no gadget and
        // the gadget catalogue read from the database (two gadgets without category).
        private static FormDashboardManager Open(out DashboardGadget_Table links)
        {
            var form = (FormDashboard)FormatterServices.GetUninitializedObject(typeof(FormDashboard));
            form.lvGadget = new ListViewEx();
            form.lvCurrentGadget = new ListViewEx();
            form.btnAdd = new ButtonX();
            form.btnRemove = new ButtonX();
            var manager = (FormDashboardManager)FormatterServices.GetUninitializedObject(typeof(FormDashboardManager));
            System.Type type = typeof(FormDashboardManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            var dashboards = new Dashboard_Table(Loaded(new[] { "DSH_ID", "DSH_NAM", "DSH_CMT", "DSH_FLG" }, 7, "PROD", "", 0));
            SP_DataTable catalogue = Loaded(new[] { "GAD_ID", "GAD_NAM", "GAD_TYP", "GAD_CAT" }, 1, "WEIGHT", 2, null);
            catalogue.Rows.Add(2, "HOURS", 3, null);
            catalogue.AcceptChanges();
            var gadgets = new Gadget_Table(catalogue);
            links = new DashboardGadget_Table(Loaded(new[] { "DGA_ID", "GAD_ID", "DSH_ID", "DGA_CONFIG" }));
            typeof(FormDashboardManager).GetField("_dashboard", Private).SetValue(manager, dashboards.GetFirst());
            typeof(FormDashboardManager).GetField("_gadgets", Private).SetValue(manager, gadgets);
            typeof(FormDashboardManager).GetField("_dashboardGadgets", Private).SetValue(manager, links);
            typeof(FormDashboardManager).GetMethod("ReloadList", Private).Invoke(manager, null);
            return manager;
        }

        private static SP_DataTable Loaded(string[] columns, params object[] row)
        {
            var table = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            foreach (string column in columns)
                table.Columns.Add(column, column.EndsWith("_NAM") || column.EndsWith("_CAT") || column.EndsWith("_CMT") || column.EndsWith("_CONFIG") ? typeof(string) : typeof(int));
            if (row.Length > 0)
                table.Rows.Add(row);
            table.AcceptChanges();
            return table;
        }

        // The catalogue lists every gadget (those without category in one group, shown by their type icon); adding one
        // links it to the dashboard (a new link row with the dashboard's and the gadget's ids) and shows it in the
        // dashboard's list; removing it drops the link and the item, the catalogue staying whole.
        [Fact]
        public void Adding_a_gadget_links_it_to_the_dashboard_and_removing_it_drops_the_link()
        {
            DashboardGadget_Table links;
            FormDashboardManager manager = Open(out links);
            FormDashboard form = manager.Form;

            Assert.Equal(2, form.lvGadget.Items.Count);
            Assert.Single(form.lvGadget.Groups);
            Assert.Equal(2, form.lvGadget.Items["WEIGHT"].ImageIndex);
            Assert.False(form.btnAdd.Enabled);

            typeof(FormDashboardManager).GetMethod("AddToListView", Private).Invoke(manager, new object[] { form.lvGadget.Items["HOURS"] });

            Assert.Equal(1, form.lvCurrentGadget.Items.Count);
            var link = (DashboardGadget_Row)form.lvCurrentGadget.Items[0].Tag;
            Assert.Equal(7, link.DSH_ID);
            Assert.Equal(2, link.GAD_ID);
            Assert.Equal(1, links.GetTable().Rows.Count);

            // The list's selection is kept by its window: it is made, as on the shown screen.
            form.lvCurrentGadget.CreateControl();
            form.lvCurrentGadget.Items[0].Selected = true;
            typeof(FormDashboardManager).GetMethod("RemoveFromListView", Private).Invoke(manager, null);

            Assert.Empty(form.lvCurrentGadget.Items);
            Assert.Equal(0, links.GetTable().Select().Length);
            Assert.Equal(2, form.lvGadget.Items.Count);
        }

        // A selection in the catalogue enables the add button, unless the dashboard is held by another user (only
        // viewed): then it stays disabled.
        [Fact]
        public void A_dashboard_held_by_another_user_keeps_the_add_button_disabled()
        {
            DashboardGadget_Table links;
            FormDashboardManager manager = Open(out links);
            MethodInfo selectionChanged = typeof(FormDashboardManager).GetMethod("_lvGadget_ItemSelectionChanged", Private);
            manager.Form.lvGadget.CreateControl();
            manager.Form.lvGadget.Items[0].Selected = true;

            selectionChanged.Invoke(manager, new object[] { manager.Form.lvGadget, null });
            Assert.True(manager.Form.btnAdd.Enabled);

            System.Type type = typeof(FormDashboardManager);
            while (type.GetProperty("Verrou", Private) == null)
                type = type.BaseType;
            type.GetProperty("Verrou", Private).SetValue(manager, Verrou.BloqueEnEcriture);
            selectionChanged.Invoke(manager, new object[] { manager.Form.lvGadget, null });

            Assert.False(manager.Form.btnAdd.Enabled);
        }
    }
}

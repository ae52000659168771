using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.Ship;
using NormeLin.Plm.Ship.Shipment_Category;
using NormeLin;
using NormeLin.MySQL;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShipPlanningTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The shipping-planning screen (the main shipping screen opens it by its function's type; its standard form
        // cannot be made under Mono, so the manager is built uninitialized over the form's token editor).
        private static FormShpPlanningManager Screen(out FormShpPlanning form)
        {
            form = (FormShpPlanning)FormatterServices.GetUninitializedObject(typeof(FormShpPlanning));
            form.tokenEditor1 = new TokenEditor();
            var manager = (FormShpPlanningManager)FormatterServices.GetUninitializedObject(typeof(FormShpPlanningManager));
            System.Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // Grouping the planning by category: each shipment category becomes a selected token in its own colour, the
        // "all" token comes last, and the category-to-colour map that colours the calendar items is built afresh.
        [Fact]
        public void Category_grouping_lists_each_category_in_its_colour_and_maps_it_for_the_calendar()
        {
            var manager = Screen(out FormShpPlanning form);
            var dt = new SP_DataTable("SHIPMENT_CATEGORY") { ConnectionObject = new ConnectionMySQL("localhost", "plm", "", "", "3306") };
            dt.Columns.Add("SHP_CAT_ID", typeof(int));
            dt.Columns.Add("SHP_CAT_NAM", typeof(object));
            dt.Columns.Add("SHP_CAT_DES", typeof(object));
            dt.Columns.Add("SHP_COLOR", typeof(object));
            dt.Rows.Add(3, "Export", "", Color.Orange.ToArgb());
            dt.Rows.Add(5, "Local", "", Color.SkyBlue.ToArgb());
            dt.AcceptChanges();
            var colours = new Dictionary<int, int> { { 9, 1 } };
            typeof(FormShpPlanningManager).GetField("shipmentCategoryTable", Private).SetValue(manager, new Shipment_Category_Table(dt));
            typeof(FormShpPlanningManager).GetField("shipmentRowIndexes", Private).SetValue(manager, colours);

            typeof(FormShpPlanningManager).GetMethod("FillCategoryTokens", Private).Invoke(manager, null);

            Assert.Equal(3, form.tokenEditor1.Tokens.Count);
            Assert.Equal(3, form.tokenEditor1.SelectedTokens.Count);
            Assert.Equal("Export", form.tokenEditor1.Tokens[0].Value);
            Assert.Equal(Color.Orange.ToArgb(), form.tokenEditor1.Tokens[0].SymbolColor.ToArgb());
            Assert.Equal(Color.White, form.tokenEditor1.Tokens[2].SymbolColor);
            Assert.Equal(new Dictionary<int, int> { { 3, Color.Orange.ToArgb() }, { 5, Color.SkyBlue.ToArgb() } }, colours);
        }

        // A calendar item's progress is the share packed of what its lowest-level composition rows have to pack (parent
        // levels are not counted twice); with nothing to pack it is 0.
        [Fact]
        public void Packed_percent_sums_the_lowest_level_rows_only()
        {
            var manager = (FormShpPlanningManager)FormatterServices.GetUninitializedObject(typeof(FormShpPlanningManager));
            MethodInfo percent = typeof(FormShpPlanningManager).GetMethod("GetPackedPercent", Private);
            var dt = new DataTable();
            dt.Columns.Add("IS_LOWESTLEVEL", typeof(int));
            dt.Columns.Add("QTY_SPK", typeof(double));
            dt.Columns.Add("QTY_PKD", typeof(double));
            dt.Rows.Add(1, 30d, 20d);
            dt.Rows.Add(1, 10d, 10d);
            dt.Rows.Add(0, 40d, 0d);

            Assert.Equal(75d, (double)percent.Invoke(manager, new object[] { dt.DefaultView }));
            dt.Rows.Clear();
            dt.Rows.Add(0, 40d, 10d);
            Assert.Equal(0d, (double)percent.Invoke(manager, new object[] { dt.DefaultView }));
        }
    }
}

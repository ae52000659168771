using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingPreviewTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The nesting preview (the nesting screens hold it; its ElnoRa inputs cannot be made under Mono, so the control stands
        // uninitialized over the two part lists and the move buttons its selection path reads, with no nesting bar loaded).
        private static CurrentNestingPreview Preview()
        {
            var preview = (CurrentNestingPreview)FormatterServices.GetUninitializedObject(typeof(CurrentNestingPreview));
            Set(preview, "tvChildRows", new SpTreeView());
            Set(preview, "tvChildRowsAileInf", new SpTreeView());
            Set(preview, "btnMoveUp", new ButtonItem());
            Set(preview, "btnMoveDown", new ButtonItem());
            Set(preview, "selectedIndex", -1);
            return preview;
        }

        private static void Set(object target, string name, object value) => typeof(CurrentNestingPreview).GetField(name, Private).SetValue(target, value);
        private static object Get(object target, string name) => typeof(CurrentNestingPreview).GetField(name, Private).GetValue(target);

        private static SpTreeView Tree(CurrentNestingPreview preview, string name, int rows)
        {
            var tree = (SpTreeView)Get(preview, name);
            for (int i = 0; i < rows; i++)
                tree.Nodes.Add(new Node("part " + i));
            return tree;
        }

        // Selecting a part in either list reports it once through SelectedIndexChanged: the upper list by its own index, the
        // lower flange's list after the upper list's rows (one list over both); the same selection again, or any change while
        // a bar is loading, reports nothing; the move buttons stay off while the list has no focus.
        [Fact]
        public void A_selection_is_reported_once_with_the_lower_list_indexed_after_the_upper_one()
        {
            CurrentNestingPreview preview = Preview();
            SpTreeView upper = Tree(preview, "tvChildRows", 4);
            SpTreeView lower = Tree(preview, "tvChildRowsAileInf", 2);
            var reported = new List<int>();
            preview.SelectedIndexChanged += (sender, e) => reported.Add(e.SelectedIndex);
            MethodInfo upperSelection = typeof(CurrentNestingPreview).GetMethod("advTreeParts_SelectionChanged", Private);
            MethodInfo lowerSelection = typeof(CurrentNestingPreview).GetMethod("advTreeStock_SelectionChanged", Private);

            upper.SelectedNode = upper.Nodes[2];
            upperSelection.Invoke(preview, new object[] { upper, EventArgs.Empty });
            upperSelection.Invoke(preview, new object[] { upper, EventArgs.Empty });
            Assert.Equal(new[] { 2 }, reported);
            Assert.Equal(2, preview.SelectedIndex);

            lower.SelectedNode = lower.Nodes[1];
            lowerSelection.Invoke(preview, new object[] { lower, EventArgs.Empty });
            Assert.Equal(new[] { 2, 5 }, reported);
            Assert.Equal(5, preview.SelectedIndex);

            Set(preview, "isLoading", true);
            upper.SelectedNode = upper.Nodes[0];
            upperSelection.Invoke(preview, new object[] { upper, EventArgs.Empty });
            Assert.Equal(new[] { 2, 5 }, reported);
            Assert.Equal(5, preview.SelectedIndex);

            Assert.False(((ButtonItem)Get(preview, "btnMoveUp")).Enabled);
            Assert.False(((ButtonItem)Get(preview, "btnMoveDown")).Enabled);
        }

        // When the lower flange's list loses its selection, no part is reported as selected (-1), not the upper list's last
        // row.
        [Fact]
        public void A_lower_list_left_without_a_selection_reports_no_part()
        {
            CurrentNestingPreview preview = Preview();
            Tree(preview, "tvChildRows", 4);
            SpTreeView lower = Tree(preview, "tvChildRowsAileInf", 2);
            var reported = new List<int>();
            preview.SelectedIndexChanged += (sender, e) => reported.Add(e.SelectedIndex);
            MethodInfo lowerSelection = typeof(CurrentNestingPreview).GetMethod("advTreeStock_SelectionChanged", Private);

            lower.SelectedNode = lower.Nodes[1];
            lowerSelection.Invoke(preview, new object[] { lower, EventArgs.Empty });
            lower.SelectedNode = null;
            lowerSelection.Invoke(preview, new object[] { lower, EventArgs.Empty });

            Assert.Equal(new[] { 5, -1 }, reported);
            Assert.Equal(-1, preview.SelectedIndex);
        }

        // A bar of the nesting: 2 bars nested on a stock row of 13 with 3 used (room for 12 bars in all), no packet nesting and no
        // pieces yet. The rows are built without their tables (their column names are hidden strings).
        private static OptimizeCutting Bar()
        {
            var bars = new DataTable();
            bars.Columns.Add("BAR_QTY", typeof(object));
            bars.Columns.Add("BAR_CTL", typeof(object));
            var stocks = new DataTable();
            stocks.Columns.Add("NST_QTY", typeof(object));
            stocks.Columns.Add("NST_USED_QTY", typeof(object));
            var bar = (OptimizeCutting)FormatterServices.GetUninitializedObject(typeof(OptimizeCutting));
            Type type = typeof(OptimizeCutting);
            type.GetField("nestBarRow", Private).SetValue(bar, new NestBar_Row(bars) { BAR_QTY = 2, BAR_CTL = 0 });
            type.GetField("nestDorrevikRow", Private).SetValue(bar, new Neststk_Row(stocks) { NST_QTY = 13, NST_USED_QTY = 3 });
            type.GetField("childRows", Private).SetValue(bar, new LinearNestingList<OptimizeCuttingItem>(bar));
            return bar;
        }

        // The quantity typed for a bar is held to what the nesting allows (the bars nested plus the stock left; with packets
        // nested, also to the packet size, which needs a bar with pieces, not built here); a quantity under the cap stays; the
        // typing leaves the manual packet entry (its sizes read-only, its button hidden), and the spin-up button is on only
        // below the nesting's maximum.
        [Fact]
        public void A_typed_quantity_is_held_to_what_the_nesting_allows()
        {
            CurrentNestingPreview preview = Preview();
            var quantity = new SpIntegerInput();
            var packetWidth = new TexteBoxMesure();
            var packetHeight = new TexteBoxMesure();
            var updatePacket = new DevComponents.DotNetBar.ButtonX();
            Set(preview, "iiQuantity", quantity);
            Set(preview, "tbWidthPacket", packetWidth);
            Set(preview, "tbHeightPacket", packetHeight);
            Set(preview, "btnUpdateDimPacket", updatePacket);
            MethodInfo typed = typeof(CurrentNestingPreview).GetMethod("iiQuantity_ValueChanged", Private);

            Set(preview, "nestingBarRow", Bar());
            quantity.Value = 20;
            typed.Invoke(preview, new object[] { quantity, EventArgs.Empty });
            Assert.Equal(12, quantity.Value);
            Assert.False(quantity.ButtonCustom.Enabled);
            Assert.True(packetWidth.ReadOnly);
            Assert.True(packetHeight.ReadOnly);
            Assert.False(updatePacket.Visible);

            quantity.Value = 9;
            typed.Invoke(preview, new object[] { quantity, EventArgs.Empty });
            Assert.Equal(9, quantity.Value);
            Assert.True(quantity.ButtonCustom.Enabled);

        }

        // The part list's columns: the workstation and the quantity always; the 3D cutting's inverted-chamfer column only for a
        // 3D cut; the common-cut name for a linear nesting with a common cut, the profile code for the JithIron linear nesting
        // with one; the bundle premium columns only while phases are on.
        [Fact]
        public void The_part_list_columns_follow_the_nesting_type_and_its_options()
        {
            List<string> plain = new List<string>(CurrentNestingPreview.GetFields(NestingType.Bar, true, true, false).Split(','));
            Assert.Equal("WRK_COD", plain[0]);
            Assert.Equal("BAR_QTY", plain[1]);
            Assert.DoesNotContain("BAR_CHA_INV", plain);
            Assert.DoesNotContain("COM_CTX_CUT_NAM", plain);
            Assert.Equal(Param.bPhase, plain.Contains("BAR_PRM_BDL"));

            Assert.Equal("BAR_CHA_INV", CurrentNestingPreview.GetFields(NestingType.Bar, false, false, true).Split(',')[1]);

            string linear = CurrentNestingPreview.GetFields(NestingType.LinearNesting, true, true, false);
            Assert.EndsWith("DET_LEN_CAL,COM_CTX_CUT_NAM,COM_GDR", linear);
            Assert.EndsWith("DET_LEN_CAL", CurrentNestingPreview.GetFields(NestingType.LinearNesting, false, false, false));
            Assert.EndsWith("DET_LEN_CAL,PFL_COD", CurrentNestingPreview.GetFields(NestingType.LinearNestingJithIronLrf, true, false, false));
        }
    }
}

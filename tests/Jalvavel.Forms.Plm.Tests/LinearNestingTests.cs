using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes.Plm.Tube;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class LinearNestingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The linear nesting screen's manager (FormLinearNestingManager). Its constructors build the nesting grid through a
        // routine no piece shows, and a FormStandard cannot be made under Mono: it stands uninitialized with the fields its
        // path reads.
        private static FormLinearNestingManager Manager() =>
            (FormLinearNestingManager)FormatterServices.GetUninitializedObject(typeof(FormLinearNestingManager));

        private static void Set(object manager, string name, object value) =>
            typeof(FormLinearNestingManager).GetField(name, Private).SetValue(manager, value);

        private static object Call(object manager, string name, params object[] args) =>
            typeof(FormLinearNestingManager).GetMethod(name, Private).Invoke(manager, args);

        // A bar of a linear nesting with its leftover (BAR_CHU); the row is built without its table (hidden column names).
        private static OptimizeCutting Bar(double leftover)
        {
            var bars = new DataTable();
            bars.Columns.Add("BAR_CHU", typeof(object));
            var plan = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
            typeof(OptimizeCuttingViewTable).GetField("_nestingType", Private).SetValue(plan, NestingType.Linear);
            var bar = (OptimizeCutting)FormatterServices.GetUninitializedObject(typeof(OptimizeCutting));
            typeof(OptimizeCuttingViewRow).GetField("optimizeCuttingViewTable", Private).SetValue(bar, plan);
            typeof(OptimizeCutting).GetField("nestBarRow", Private).SetValue(bar, new NestBar_Row(bars) { BAR_CHU = leftover });
            return bar;
        }

        // The screen's save makes an offcut of a cut bar only when its leftover is usable: the leftover rounded down to the
        // stock scrap increment must stay above zero (30 with an increment of 50 is dropped, 1234 keeps 1200); with no
        // increment every positive leftover is kept.
        [Fact]
        public void A_leftover_makes_an_offcut_only_when_it_stays_above_zero_once_rounded_down_to_the_increment()
        {
            int increment = Param.StockScrapSizeIncrement;
            try
            {
                FormLinearNestingManager manager = Manager();
                Param.StockScrapSizeIncrement = 50;
                Assert.False((bool)Call(manager, "IsOffcutUsable", Bar(30)));
                Assert.False((bool)Call(manager, "IsOffcutUsable", Bar(0)));
                Assert.True((bool)Call(manager, "IsOffcutUsable", Bar(1234)));
                Assert.True((bool)Call(manager, "IsOffcutUsable", Bar(50)));

                Param.StockScrapSizeIncrement = 0;
                Assert.True((bool)Call(manager, "IsOffcutUsable", Bar(30)));
                Assert.False((bool)Call(manager, "IsOffcutUsable", Bar(0)));
            }
            finally
            {
                Param.StockScrapSizeIncrement = increment;
            }
        }

        // The Solrozo export button and the 3D cutting follow the workstation parameters the screen read once (the
        // P_BNDL_TSF_TO and P_3DCUTTING tables, kept until a forced reset): with a workstation exporting its bundles the export
        // is offered at once, and 3D cutting follows what the parameters said.
        [Fact]
        public void Export_and_3D_cutting_follow_the_workstation_parameters_read_once()
        {
            FormLinearNestingManager manager = Manager();
            Set(manager, "_wsParamTableCopy", FormatterServices.GetUninitializedObject(typeof(WSPARAM_Table)));
            Set(manager, "_wsParamTableBackup", FormatterServices.GetUninitializedObject(typeof(WSPARAM_Table)));
            Set(manager, "_isSaving", true);
            Set(manager, "_hasWsParamChanged", true);

            Assert.True((bool)Call(manager, "ExportSolrozoNestingButtonEnabled", false));
            Assert.True((bool)Call(manager, "Is3DCuttingEnabled", false));

            Set(manager, "_hasWsParamChanged", false);
            Assert.False((bool)Call(manager, "Is3DCuttingEnabled", false));
        }

        // A tube is in edit when any of the workstations' tube edit states is on; no state recorded counts as none.
        [Fact]
        public void A_tube_is_in_edit_only_when_a_workstation_state_is_on()
        {
            FormLinearNestingManager manager = Manager();
            Assert.False((bool)Call(manager, "HasAnyTrueState"));
            Set(manager, "_tubeEditStates", new Dictionary<int, bool> { { 4, false }, { 7, false } });
            Assert.False((bool)Call(manager, "HasAnyTrueState"));
            Set(manager, "_tubeEditStates", new Dictionary<int, bool> { { 4, false }, { 7, true } });
            Assert.True((bool)Call(manager, "HasAnyTrueState"));
        }

        // A part taken off the bar in the preview while the bars grid has no current row (an empty grid) is removed: no
        // cutting is selected first and the removal is not cancelled.
        [Fact]
        public void A_part_leaves_the_previewed_bar_while_the_bars_grid_has_no_current_row()
        {
            FormLinearNestingManager manager = Manager();
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX());
            Set(manager, "dgvOptimizeCutting", grid);
            var removing = new ChildRowRemovingEventArgs(null, false);

            Call(manager, "nestbar_Task_ChildRowRemoving", null, removing);

            Assert.False(removing.Cancel);
        }

        // After a tube run each material still without amperage takes the first amperage of its check list; one whose list
        // is empty keeps none, and the run goes on.
        [Fact]
        public void A_material_with_no_candidate_amperage_keeps_none_while_the_others_take_their_first()
        {
            var thin = new MaterialData(null) { WsId = 1, Thickness = 3 };
            var thick = new MaterialData(null) { WsId = 1, Thickness = 8 };
            var result = new SolrozoTubeCreatorResult
            {
                MaterialDataAmperageCheck = new Dictionary<MaterialData, List<Tuple<int, string>>>
                {
                    { thin, new List<Tuple<int, string>> { Tuple.Create(45, "45 A") } },
                    { thick, new List<Tuple<int, string>>() }
                }
            };
            var args = new object[] { new List<MaterialData> { thin, thick }, result };

            var ran = (bool)typeof(FormLinearNestingManager).GetMethod("MessageNoAmperageSelection", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

            Assert.True(ran);
            Assert.Equal(45, thin.Amperage);
            Assert.Equal(-1, thick.Amperage);
        }
    }
}

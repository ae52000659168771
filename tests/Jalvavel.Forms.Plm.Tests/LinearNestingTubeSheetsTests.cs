using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.Forms.Plm.Tests
{
    // The linear nesting screen's document viewer of the tubes (DoDocViewerTube -> ShowDocViewerTube): the tube application
    // exports the selected bars' workshop sheets, then DisplayTubeSheet marks the exported bars and opens their sheets. The
    // manager stands uninitialized (its standard form cannot be made under Mono) over its cutting grid.
    public class LinearNestingTubeSheetsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static OptimizeCutting Bar(DataTable bars, string guid, NestingStage stage)
        {
            var plan = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
            typeof(OptimizeCuttingViewTable).GetField("_nestingType", Private).SetValue(plan, NestingType.Linear);
            var bar = (OptimizeCutting)FormatterServices.GetUninitializedObject(typeof(OptimizeCutting));
            typeof(OptimizeCuttingViewRow).GetField("optimizeCuttingViewTable", Private).SetValue(bar, plan);
            typeof(OptimizeCutting).GetField("nestBarRow", Private).SetValue(bar, new NestBar_Row(bars) { BAR_GUID = guid, BAR_STAGE = (int)stage });
            return bar;
        }

        private static FormLinearNestingManager Manager(params OptimizeCutting[] cuttings)
        {
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "BAR" });
            inner.DataSource = new BindingList<OptimizeCutting>(cuttings);
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            var manager = (FormLinearNestingManager)FormatterServices.GetUninitializedObject(typeof(FormLinearNestingManager));
            Type type = manager.GetType();
            while (type.GetField("dgvOptimizeCutting", Private) == null)
                type = type.BaseType;
            type.GetField("dgvOptimizeCutting", Private).SetValue(manager, grid);
            return manager;
        }

        // Of the bars the application exported, those whose program is made (post-processor stage) move to the document
        // viewer stage; a bar at another stage, or one the application did not hand back, keeps its stage.
        [Fact]
        public void The_exported_bars_with_their_program_made_move_to_the_document_viewer_stage()
        {
            var bars = new DataTable();
            bars.Columns.Add("BAR_GUID", typeof(object));
            bars.Columns.Add("BAR_STAGE", typeof(object));
            OptimizeCutting made = Bar(bars, "B12D1_1", NestingStage.PPC);
            OptimizeCutting pathOnly = Bar(bars, "B12D1_2", NestingStage.PathFinder);
            OptimizeCutting notExported = Bar(bars, "B12D1_3", NestingStage.PPC);
            FormLinearNestingManager manager = Manager(made, pathOnly, notExported);

            typeof(FormLinearNestingManager).GetMethod("DisplayTubeSheet", Private)
                .Invoke(manager, new object[] { new List<string> { "B12D1_1", "B12D1_2" } });

            Assert.Equal((int)NestingStage.DocViewer, made.NestBarRow.BAR_STAGE.ToInt32(-1));
            Assert.Equal((int)NestingStage.PathFinder, pathOnly.NestBarRow.BAR_STAGE.ToInt32(-1));
            Assert.Equal((int)NestingStage.PPC, notExported.NestBarRow.BAR_STAGE.ToInt32(-1));
        }

        // Under Mono the export stops at once: its progress form asks user32 for the active window; the failure is logged
        // under a hidden string, and that lookup is what leaves. No bar is touched.
        [Fact]
        public void The_export_stops_at_its_progress_form_under_mono_leaving_the_bars_alone()
        {
            var bars = new DataTable();
            bars.Columns.Add("BAR_GUID", typeof(object));
            bars.Columns.Add("BAR_STAGE", typeof(object));
            OptimizeCutting made = Bar(bars, "B12D1_1", NestingStage.PPC);
            FormLinearNestingManager manager = Manager(made);

            Exception stop = Record.Exception(() => typeof(FormLinearNestingManager).GetMethod("ShowDocViewerTube", Private)
                .Invoke(manager, new object[] { new List<string> { "B12D1_1" } }));

            Assert.IsType<TypeInitializationException>(Assert.IsType<TargetInvocationException>(stop).InnerException);
            Assert.Equal((int)NestingStage.PPC, made.NestBarRow.BAR_STAGE.ToInt32(-1));
        }
    }
}

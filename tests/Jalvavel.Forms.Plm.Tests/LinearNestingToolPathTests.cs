using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Solrozo.Base.Helpers;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The linear nesting screen's tool path button (ToolPathManagerForOptimizeCutting) opens the tool path screen on the
    // program of the selected cutting's bar, which OptimizeCuttingManagerToolPath writes to a temporary file named after the
    // bar. The manager stands uninitialized (its standard form cannot be made under Mono) over its cutting grid.
    public class LinearNestingToolPathTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static OptimizeCutting Bar(string guid, object program)
        {
            var bars = new DataTable();
            bars.Columns.Add("BAR_GUID", typeof(object));
            bars.Columns.Add("BAR_ISO", typeof(byte[]));
            var plan = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
            typeof(OptimizeCuttingViewTable).GetField("_nestingType", Private).SetValue(plan, NestingType.Linear);
            var bar = (OptimizeCutting)FormatterServices.GetUninitializedObject(typeof(OptimizeCutting));
            typeof(OptimizeCuttingViewRow).GetField("optimizeCuttingViewTable", Private).SetValue(bar, plan);
            typeof(OptimizeCutting).GetField("nestBarRow", Private).SetValue(bar, new NestBar_Row(bars) { BAR_GUID = guid, BAR_ISO = program });
            return bar;
        }

        private static string ToolPath(OptimizeCutting selected)
        {
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "BAR" });
            inner.DataSource = new BindingList<OptimizeCutting> { selected };
            inner.ClearSelection();
            inner.Rows[0].Selected = true;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            var manager = (FormLinearNestingManager)FormatterServices.GetUninitializedObject(typeof(FormLinearNestingManager));
            Type type = manager.GetType();
            while (type.GetField("dgvOptimizeCutting", Private) == null)
                type = type.BaseType;
            type.GetField("dgvOptimizeCutting", Private).SetValue(manager, grid);
            type.GetField("selectedOptimizeCutting", Private).SetValue(manager, selected);
            return (string)typeof(FormLinearNestingManager).GetMethod("OptimizeCuttingManagerToolPath", Private).Invoke(manager, null);
        }

        // The bar's stored program is unzipped into the file; a program stored as it is is written as it is; a bar with no
        // program gives no tool path.
        [Fact]
        public void The_selected_bars_program_is_written_to_a_file_named_after_the_bar()
        {
            Directory.CreateDirectory(SolrozoHelper.GetPlmTempRootDir());
            byte[] program = System.Text.Encoding.ASCII.GetBytes("N10 G01 X100\n");

            string zipped = ToolPath(Bar("B12D1_1", program.ByteZip()));
            Assert.Equal(Path.Combine(SolrozoHelper.GetPlmTempRootDir(), "B12D1_1"), zipped);
            Assert.Equal(program, File.ReadAllBytes(zipped));

            string plain = ToolPath(Bar("B12D1_2", program));
            Assert.Equal(program, File.ReadAllBytes(plain));

            Assert.Null(ToolPath(Bar("B12D1_3", DBNull.Value)));
            File.Delete(zipped);
            File.Delete(plain);
        }
    }
}

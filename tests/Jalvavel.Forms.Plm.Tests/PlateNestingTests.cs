using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.PlateNesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateNestingTests
    {
        private static readonly MethodInfo CheckSavedAgibarVersion =
            typeof(FormPlateNestingManager).GetMethod("CheckSavedAgibarVersion", BindingFlags.Static | BindingFlags.NonPublic);

        private static NestBar_Row Bar(object barLoc)
        {
            var bars = new DataTable();
            foreach (string column in new[] { "BAR_ID", "BAR_GUID", "BAR_LOC" })
                bars.Columns.Add(column, typeof(object));
            return new NestBar_Row(bars) { BAR_LOC = barLoc };
        }

        private static int Check(List<NestBar_Row> bars) => (int)CheckSavedAgibarVersion.Invoke(null, new object[] { null, bars });

        // The program opens the plate nesting screen by its full name (NodeBonDebit, for a cutting order of a plate nesting,
        // hands the type it finds to the user's functions): the name finds this manager, a nesting manager of the plate form.
        [Fact]
        public void The_plate_nesting_screen_is_found_by_the_name_the_program_opens_it_with()
        {
            Type type = typeof(NodeBonDebit).Assembly.GetType("Jalvavel.Forms.Plm.Nesting.FormPlateNestingManager");

            Assert.Same(typeof(FormPlateNestingManager), type);
            Assert.True(typeof(FormNestingManager<FormPlateNesting>).IsAssignableFrom(type));
        }

        // The optimize-cut job (Action_OptimizeCutting) reloads a material's AGI file only when the plate result saved in the
        // first bar's BAR_LOC says the file is newer (a result below 0). With no bar, with nothing saved in the first bar (the
        // later bars are not read), or with a saved result that has neither a date nor a version, the answer is 0: the AGI
        // is not updated and the CAM program is not asked for its versions.
        [Fact]
        public void The_agi_is_not_updated_when_the_first_bar_holds_no_dated_or_versioned_plate_result()
        {
            Assert.Equal(0, Check(null));
            Assert.Equal(0, Check(new List<NestBar_Row>()));
            Assert.Equal(0, Check(new List<NestBar_Row> { Bar(DBNull.Value), Bar(PlateResult.Serialize(new PlateResult { Version = 3 })) }));
            Assert.Equal(0, Check(new List<NestBar_Row> { Bar(PlateResult.Serialize(new PlateResult())) }));
        }

        // When the work queue ends, the screen hides the specification columns of its part grid that no row fills
        // (FormSpecification_HideColumns) before automatic nesting: a grid that has only one of the two columns is read
        // without error and its empty column is hidden. The manager stands uninitialized over its part grid.
        [Fact]
        public void A_part_grid_missing_one_specification_column_still_gets_its_empty_column_hidden()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX());
            grid.Columns.Add("SHEAR_TIME", "SHEAR_TIME");
            grid.Columns.Add("PAR_COD", "PAR_COD");
            grid.Rows.Add(null, "P1");
            var manager = (FormPlateNestingManager)FormatterServices.GetUninitializedObject(typeof(FormPlateNestingManager));
            typeof(FormNestingManager<FormPlateNesting>).GetField("dgvPart", Private).SetValue(manager, grid);

            typeof(FormPlateNestingManager).GetMethod("FormSpecification_HideColumns", Private).Invoke(manager, null);

            Assert.False(grid.Columns["SHEAR_TIME"].Visible);
            Assert.True(grid.Columns["PAR_COD"].Visible);
        }
    }
}

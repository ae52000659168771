using System.Collections.Generic;
using System.Data;
using NormeLin.Plm.GrpTool;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class GrpToolTests
    {
        // The group's tool rows as Part_Row reads them (GRP_FAB_GRP_TOOL children): flag 1 required, 2 forbidden.
        private static DataRow[] GroupTools(params int[][] flagAndTool)
        {
            var table = new DataTable("GRP_TOOL");
            table.Columns.Add(GrpTool_Table.DescriptionFields.GTO_FLG, typeof(int));
            table.Columns.Add(GrpTool_Table.DescriptionFields.TOL_ID, typeof(int));
            foreach (int[] row in flagAndTool)
                table.Rows.Add(row[0], row[1]);
            var rows = new DataRow[table.Rows.Count];
            table.Rows.CopyTo(rows, 0);
            return rows;
        }

        [Fact]
        public void A_workstation_fits_a_group_when_it_has_every_required_tool_and_no_forbidden_one()
        {
            DataRow[] rows = GroupTools(new[] { 1, 5 }, new[] { 2, 9 }, new[] { 3, 4 });

            Assert.True(GrpTool_Factory.TestGrpToolForUsi(rows, new List<int> { 5, 7 }));
            Assert.False(GrpTool_Factory.TestGrpToolForUsi(rows, new List<int> { 5, 9 }));
            Assert.False(GrpTool_Factory.TestGrpToolForUsi(rows, new List<int> { 7 }));
        }
    }
}

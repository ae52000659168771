using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Plm.ProjectScheduling;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProductionScreensTests
    {
        // The send-to-production screen asks for a quantity with new FormSetQuantity(name, quantity, null): without a
        // current quantity the box starts at the maximum; a maximum of 0 means no limit, and the box then starts at 999999.
        [Fact]
        public void Set_quantity_starts_at_the_maximum_and_zero_means_no_limit()
        {
            using (var form = new FormSetQuantity("P1", 5, null))
                Assert.Equal(5, form.Quantity);
            using (var form = new FormSetQuantity("P1", 0, null))
                Assert.Equal(999999, form.Quantity);
            using (var form = new FormSetQuantity("P1", 5, 3))
                Assert.Equal(3, form.Quantity);
        }

        // The scheduling filter (what its configuration dialog fills): only an applied filter with chosen projects gives a
        // criterion; Reset empties the projects but leaves the filter applied.
        [Fact]
        public void Scheduling_filter_names_projects_only_while_applied()
        {
            var filter = new ProjectSchedulingFilter();
            filter.ProjectList.AddRange(new[] { 4, 7 });
            Assert.Equal(string.Empty, filter.GetFilterString(false));

            filter.SetFilterApply(true);
            Assert.Equal("{{processuses.process}} IN (4,7)", filter.GetFilterString(false));

            filter.Reset();
            Assert.Equal(string.Empty, filter.GetFilterString(false));
            filter.ProjectList.Add(9);
            Assert.Equal("{{processuses.process}} IN (9)", filter.GetFilterString(false));
        }
        // The part-tooling monitor's tree (PartToolingMonitorTreeHelper, as FormPartToolingMonitorManager loads it): rows
        // sorted by part, then MEF, then tooling give one node a part, a MEF node under it for each MEF met, and one
        // tooling line for consecutive rows of the same tooling.
        [Fact]
        public void Part_tooling_tree_groups_rows_by_part_mef_and_tooling()
        {
            var data = new System.Data.DataTable();
            foreach (var c in new[] { "partId", "projectId", "mefId", "tolId", "ImQty" })
                data.Columns.Add(c, typeof(int));
            foreach (var c in new[] { "projectName", "partName", "mefName", "pcsName", "toolingName" })
                data.Columns.Add(c, typeof(string));
            data.Columns.Add("Duration", typeof(double));
            data.Columns.Add("doNotMonitorPenaltyProductionDurations", typeof(bool));
            data.Columns.Add("wsId", typeof(int));
            void Row(int part, int mef, int tol) => data.Rows.Add(part, 1, mef, tol, 2, "PRJ", "P" + part, "M" + mef, "", "T" + tol, 60d, false, System.DBNull.Value);
            Row(10, 100, 1); Row(10, 100, 1); Row(10, 200, 1); Row(11, 200, 2);

            var nodes = PartToolingMonitorTreeHelper.CreatePartToolingNodes(data, false);

            Assert.Equal(2, nodes.Count);
            Assert.Equal(2, nodes[0].Nodes.Count);
            Assert.Equal(1, nodes[0].Nodes[0].Nodes.Count);
            Assert.Equal(1, nodes[1].Nodes.Count);
        }
    }
}

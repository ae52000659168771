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

        // A tooling worked on two workstations, as the last tooling of the data: its line shows the summed duration and
        // the produced total of both stations.
        [Fact]
        public void Part_tooling_line_sums_its_workstations_on_the_last_tooling()
        {
            var data = new System.Data.DataTable();
            foreach (var c in new[] { "partId", "projectId", "mefId", "tolId", "ImQty", "wsId", "qty" })
                data.Columns.Add(c, typeof(int));
            foreach (var c in new[] { "projectName", "partName", "mefName", "pcsName", "toolingName", "WsCode", "StartTime", "strLength", "code" })
                data.Columns.Add(c, typeof(string));
            foreach (var c in new[] { "Duration", "idur" })
                data.Columns.Add(c, typeof(double));
            data.Columns.Add("doNotMonitorPenaltyProductionDurations", typeof(bool));
            data.Rows.Add(10, 1, 100, 1, 2, 1, 4, "PRJ", "P10", "M100", "", "T1", "W1", null, null, null, 60d, 30d, false);
            data.Rows.Add(10, 1, 100, 1, 2, 2, 6, "PRJ", "P10", "M100", "", "T1", "W2", null, null, null, 60d, 30d, false);

            var tooling = PartToolingMonitorTreeHelper.CreatePartToolingNodes(data, false)[0].Nodes[0].Nodes[0];

            Assert.Equal(2, tooling.Nodes.Count);
            Assert.Equal(ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(System.TimeSpan.FromSeconds(120), true), tooling.Cells[3].Text);
            Assert.EndsWith(" 10", tooling.Cells["ImCountProducedPieces"].Text);
        }

        // The export-to-production screen reads a checked fabrication job row by the sub-item its fill names (the link
        // id), and the workstation of an export row by its workstation sub-item.
        [Fact]
        public void Export_to_production_reads_job_links_and_workstations_by_their_sub_items()
        {
            using (var manager = new FormExportProductionManager(null))
            {
                var job = new System.Windows.Forms.ListViewItem(new[] { "Job link", "dir", "7" }) { Checked = true };
                job.SubItems[2].Name = VariableResources.Fja_ID;
                manager.Form.splvFabJobExport.ListView.Items.Add(job);
                var export = new System.Windows.Forms.ListViewItem(new[] { "WS", "Link", "5", "12", "dir" });
                export.SubItems[2].Name = VariableResources.Lnk_ID;
                export.SubItems[3].Name = VariableResources.Wrk_ID;
                manager.Form.splvExport.ListView.Items.Add(export);

                Assert.Equal(new[] { 7 }, manager.ExportSelected);
                Assert.Equal(new[] { 12 }, manager.GetWorkstationForExport(5));
            }
        }
    }
}

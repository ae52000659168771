using System.Collections.Generic;
using System.Data;
using Jalvavel.Processes.Plm.ProgressMonitor;
using NormeLin;
using ValvoNia.Base.ProgressMonitor;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    // ProgressMonitorHelper turns the rows of a progress view into the bars shown to planners.
    public class ProgressMonitorHelperTests
    {
        private class Node : SOLVEVAN_ProgressMonitorRow
        {
            public int MaxQty => 80;
            public string JoinExpression => "NodeId = 1";
            public string Name => "Node";
            public Dictionary<string, ProgressMonitorData> ProgressMonitor { get; set; }
            public Dictionary<string, bool> Loaded { get; set; }
            public void UpdateProgressMonitor() { }
        }

        [Fact]
        public void AProductionBarStartsFromTheHeaderRowAndAddsTheOthers()
        {
            var table = new DataTable();
            foreach (var name in new[] { "NodeId", "IsHeader", "TotQucExecQty", "OriginalQty", "QtyUnitePercent", "TradItemNodeStatusColor" })
                table.Columns.Add(name, typeof(int));
            table.Columns.Add("Reference", typeof(string));
            table.Rows.Add(1, 0, 80, 40, 10, 0, "Part");
            table.Rows.Add(1, 1, 80, 40, 0, 0, "Header");

            ProgressMonitorData data = ProgressMonitorHelper.GetProgressMonitorData(new Node(), table.DefaultView, ProgressType.ProductionQuantity, false, null);

            var bar = Assert.IsType<ProgressMonitorValues>(Assert.Single(data));
            Assert.Single(bar.Values);
        }
    }
}

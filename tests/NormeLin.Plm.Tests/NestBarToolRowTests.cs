using System.Data;
using NormeLin.Plm.NestBar_Tool;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class NestBarToolRowTests
    {
        [Fact]
        public void A_tool_loaded_by_feeder_reads_its_grouped_quantity_from_the_counted_column()
        {
            var dt = new DataTable("NESTBAR_TOOL");
            dt.Columns.Add("BAT_ID", typeof(int));
            dt.Columns.Add("GroupedQty", typeof(int));
            DataRow dr = dt.Rows.Add(1, 3);

            var row = new NestBar_Tool_Row(dr);

            Assert.Equal(3, row.GroupedQty);
        }
    }
}

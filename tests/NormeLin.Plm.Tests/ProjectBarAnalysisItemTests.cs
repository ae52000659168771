using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class ProjectBarAnalysisItemTests
    {
        [Fact]
        public void A_bar_with_parts_set_to_collapsed_reads_collapsed()
        {
            var dt = new SP_DataTable("ProjectBarAnalysis");
            dt.Columns.Add("NB_FFC_BAR", typeof(int));
            dt.Rows.Add(3);
            var item = new ProjectBarAnalysisItem(dt.Rows[0], new ProjectBarAnalysis_Table(dt));

            item.Expand = "0";

            Assert.Equal("0", item.Expand);
        }
    }
}

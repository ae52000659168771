using System.Windows.Forms;
using ElnoRa.Data.Alridex.Subcontracting;
using Jalvavel.Forms.Plm.Subcontracting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SubcontractingColumnsTests
    {
        // The subcontracting screen's main grid, its columns per filter (BuildSubcontractingColumns.ShowHideColumns, run as
        // the screen's filter changes; the screen itself is out): the filtered entity's own column is hidden; under the
        // subcontractor filter the project name moves to its second column and the subcontractor column goes.
        [Fact]
        public void Each_filter_hides_the_column_of_what_it_filters_by()
        {
            BuildSubcontractingColumns.dgcSubcontractingFabjobName = new DataGridViewTextBoxColumn();
            BuildSubcontractingColumns.dgcSubcontractingProjectName = new DataGridViewTextBoxColumn();
            BuildSubcontractingColumns.dgProjectNameForSubcontractorFilter = new DataGridViewTextBoxColumn();
            BuildSubcontractingColumns.dgcSubcontractingSupName = new ElnoRa.Data.DbSearchTextBoxColumn();

            BuildSubcontractingColumns.ShowHideColumns(SubcontractingFilter.Subcontractor);
            Assert.True(BuildSubcontractingColumns.dgProjectNameForSubcontractorFilter.Visible);
            Assert.False(BuildSubcontractingColumns.dgcSubcontractingProjectName.Visible);
            Assert.False(((DataGridViewColumn)BuildSubcontractingColumns.dgcSubcontractingSupName).Visible);
            Assert.True(BuildSubcontractingColumns.dgcSubcontractingFabjobName.Visible);

            BuildSubcontractingColumns.ShowHideColumns(SubcontractingFilter.Fabjob);
            Assert.False(BuildSubcontractingColumns.dgcSubcontractingFabjobName.Visible);
            Assert.True(BuildSubcontractingColumns.dgcSubcontractingProjectName.Visible);
            Assert.True(((DataGridViewColumn)BuildSubcontractingColumns.dgcSubcontractingSupName).Visible);
            Assert.False(BuildSubcontractingColumns.dgProjectNameForSubcontractorFilter.Visible);
        }
    }
}

using NormeLin.Plm.Feedback.FbkTypCapacity;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FbkTypCapacityTableTests
    {
        [Fact]
        public void A_duration_edited_on_a_loaded_capacity_row_counts_as_a_change_of_the_table()
        {
            var dt = new SP_DataTable("FBK_TYP_CAPACITY");
            dt.Columns.Add("FDB_TYP_ID", typeof(int));
            dt.Columns.Add("FBT_YEAR", typeof(int));
            dt.Columns.Add("FBT_WEEK", typeof(int));
            dt.Columns.Add("FBT_DAY", typeof(int));
            dt.Columns.Add("FBT_DUR", typeof(double));
            dt.Rows.Add(5, 2024, 12, -1, 8 * 3600d);
            dt.Schema = true;
            var capacities = new FbkTypCapacity_Table(dt);

            capacities.SelectFirst("FDB_TYP_ID = 5 AND FBT_WEEK = 12 AND FBT_YEAR = 2024").FBT_DUR = 6 * 3600d;

            Assert.True(capacities.IsUpdate(true));
        }
    }
}

using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FbkDefaultRowTests
    {
        // The default capacities as FbkTypDefaultCapacity_Factory.GetByCpyId loads them.
        private static FbkTypDefaultCapacity_Table Capacities()
        {
            var dt = new SP_DataTable("FBK_TYP_DEFAULT_CAPACITY");
            dt.Columns.Add("FDB_TYP_ID", typeof(int));
            dt.Columns.Add("FDB_TYP_NAM", typeof(string));
            dt.Columns.Add("FBD_DAY", typeof(int));
            dt.Columns.Add("FBD_DUR", typeof(double));
            dt.Columns.Add("FBD_ENABLED", typeof(bool));
            dt.Rows.Add(5, "Weld", (int)SpDayOfWeek.Monday, 4 * 3600d, true);
            dt.Rows.Add(5, "Weld", (int)SpDayOfWeek.None, 8 * 3600d, true);
            dt.Schema = true;
            return new FbkTypDefaultCapacity_Table(dt);
        }

        [Fact]
        public void A_default_row_shows_and_edits_the_capacity_stored_for_its_own_day()
        {
            Param.PlanTimeEntryFormatMode = PlanTimeEntryFormatModeValues.Hours;
            FbkTypDefaultCapacity_Table capacities = Capacities();

            var row = new FbkDefaultRow(5, capacities, SpDayOfWeek.None);
            Assert.Equal(8d, row.FbkCapacity);

            row.FbkCapacity = 6;

            Assert.Equal(4 * 3600d, (double)capacities.SelectFirst("FDB_TYP_ID=5 AND FBD_DAY=1").FBD_DUR);
            Assert.Equal(6 * 3600d, (double)capacities.SelectFirst("FDB_TYP_ID=5 AND FBD_DAY=-1").FBD_DUR);
        }
    }
}

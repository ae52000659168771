using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class ProcessingMonitorManRowTests
    {
        // A manual feedback row as the manual processing monitor view reads it.
        private static Processing_Monitor_Man_Row Row()
        {
            var dt = new SP_DataTable("VIEW_PROCESSING_MONITORING_MANUAL");
            dt.Columns.Add("ITM_NAM", typeof(string));
            dt.Columns.Add("MEF_NAM", typeof(string));
            dt.Columns.Add("FBK_PRO_CAST_INPUT", typeof(int));
            dt.Columns.Add("PDE_TYP", typeof(int));
            dt.Columns.Add("PMM_QTY", typeof(int));
            dt.Rows.Add("B12", "MEF-4", 0, 0, 3);
            return new Processing_Monitor_Man_Table(dt)[0];
        }

        [Fact]
        public void Only_the_locked_columns_of_a_manual_feedback_row_are_read_only()
        {
            Processing_Monitor_Man_Row row = Row();

            Assert.True(row.IsReadOnlyProperty("MEF_NAM"));
            Assert.False(row.IsReadOnlyProperty("PMM_QTY"));
        }
    }
}

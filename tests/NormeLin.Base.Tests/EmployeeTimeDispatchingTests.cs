using NormeLin.Base.Employee;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class EmployeeTimeDispatchingTests
    {
        [Fact]
        public void Extra_time_over_rows_without_duration_gives_no_extra_duration()
        {
            var dt = new NormeLin.SP_DataTable("Employee");
            dt.Columns.Add("COM_ID", typeof(int));
            dt.Columns.Add("DAYNUM", typeof(int));
            dt.Columns.Add("COM_DUR", typeof(double));
            dt.Columns.Add("COM_EXTRA_DUR", typeof(double));
            dt.Rows.Add(5, 1, 0.0, null);
            dt.Rows.Add(6, 1, 0.0, null);
            var table = new Employee_Table(dt);

            table.ApplyTimeDispatching(60, 1);

            Assert.Equal(0.0, table[0].COM_EXTRA_DUR);
            Assert.Equal(0.0, table[1].COM_EXTRA_DUR);
        }
    }
}

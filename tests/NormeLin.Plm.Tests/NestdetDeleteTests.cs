using NormeLin.Plm.Nestdet;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class NestdetDeleteTests
    {
        [Fact]
        public void A_used_line_whose_control_is_ignored_can_be_deleted()
        {
            var dt = new SP_DataTable("NESTDET");
            dt.Columns.Add("NED_ID", typeof(int));
            dt.Columns.Add("QTY_USE", typeof(int));
            dt.Columns.Add("NED_QTY_USE", typeof(int));
            dt.Columns.Add("NED_CTL_IGNORE", typeof(bool));
            dt.Rows.Add(1, 2, 2, true);
            dt.Rows.Add(2, 2, 2, false);
            dt.Schema = true;
            var nestdets = new Nestdet_Table(dt);

            Assert.True(nestdets.SelectFirst("NED_ID=1").CanDeleteObject());
            Assert.False(nestdets.SelectFirst("NED_ID=2").CanDeleteObject());
        }
    }
}

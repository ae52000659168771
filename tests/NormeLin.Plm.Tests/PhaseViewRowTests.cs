using NormeLin.Plm.PhaseView;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PhaseViewRowTests
    {
        [Fact]
        public void The_total_weight_is_the_element_weight_times_the_phase_quantity()
        {
            var dt = new SP_DataTable("PHASE_VIEW");
            dt.Columns.Add("PCEWEIGHT", typeof(double));
            dt.Columns.Add("LAN_QTY", typeof(int));
            dt.Rows.Add(2.5, 4);
            var phaseView = new PhaseView_Table(dt);

            PhaseView_Row row = phaseView.GetFirst();

            Assert.Equal(2.5, row.PCE_PDS_ELEMENT);
            Assert.Equal(10.0, row.PCE_PDS);
        }
    }
}

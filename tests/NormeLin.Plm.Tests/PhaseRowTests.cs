using System;
using NormeLin.Plm.Phase;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PhaseRowTests
    {
        [Fact]
        public void The_scheduling_end_date_is_the_production_end_date_of_the_phase()
        {
            var end = new DateTime(2024, 5, 17);
            var dt = new SP_DataTable("LIB_PHASE");
            dt.Columns.Add("FAS_ID", typeof(int));
            dt.Columns.Add("FAS_NAM", typeof(string));
            dt.Columns.Add("BAR_NAM", typeof(string));
            dt.Columns.Add("FAS_FIN_PROD", typeof(DateTime));
            dt.Rows.Add(7, "P1", "B1", end);
            var phases = new Phase_Table(dt);

            Phase_Row phase = phases.GetFirst();

            Assert.Equal(end, phase.END_DAT);
            Assert.Equal("P1 [BAR B1]", phase.NAM);
        }
    }
}

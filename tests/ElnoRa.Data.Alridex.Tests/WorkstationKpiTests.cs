using ElnoRa.Data.Alridex.Analysis;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class WorkstationKpiTests
    {
        [Fact]
        public void A_kpi_gauge_maps_value_and_target_on_its_scale_and_a_value_past_the_maximum_lifts_it()
        {
            using (var container = new WorkstationFeedbackKpiContainer())
            {
                // As 053's workstation feedback screen adds a gauge: the scale runs to twice the target.
                var kpi = WorkstationFeedbackKpiFactory.CreateKpi("KPI_WEIGHT_PER_HOUR", "Weight per hour", 5, 3);
                container.AddKpi(kpi);
                Assert.Same(kpi, container.GetKpi("KPI_WEIGHT_PER_HOUR"));
                var scale = kpi.Gauge.CircularScales[0];
                Assert.Equal(10, kpi.MaxValue);
                Assert.Equal(30, scale.Pointers[0].Value, 6);
                Assert.Equal(50, scale.Pointers[1].Value, 6);

                WorkstationFeedbackKpiFactory.UpdateWorkstationFeedbackKpi(kpi, 12.3);
                Assert.Equal(13, kpi.MaxValue);
                Assert.Equal(12.3 / 13 * 100, scale.Pointers[0].Value, 6);
                Assert.Equal(5.0 / 13 * 100, scale.Pointers[1].Value, 6);
                Assert.Equal("2.6", scale.CustomLabels[1].Text); // the tick at 20 of 100
                Assert.Equal("13", scale.CustomLabels[scale.CustomLabels.Count - 1].Text);
            }
        }
    }
}

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class UnitTests
    {
        [Fact]
        public void Lengths_follow_the_unit_of_measure_both_ways()
        {
            Assert.Equal(2d, 50.8.ToMetricOrImperial(UOM.@in), 9);
            Assert.Equal(2d, 50.8.ToMeasurement(UOM.IN).Value, 9);
            Assert.Equal(50.8d, 2d.ToMetric(UOM.IN), 9);
            Assert.Equal(50.8d, 50.8.ToMetricOrImperial(UOM.MM), 9);
            Assert.Equal(Unite.Imperial, UOM.@in.ToUnit());
        }

        [Fact]
        public void Weights_in_pounds_convert_back_to_kilograms()
        {
            var weight = 10d.ToWeight(UOW.LB);

            Assert.Equal(22.0462262d, weight.Value, 6);
            Assert.Equal(10d, weight.ToMetric(), 9);
            Assert.Equal(10d, new Weight(UOW.kg, 10d).ToMetric(), 9);
        }
    }
}

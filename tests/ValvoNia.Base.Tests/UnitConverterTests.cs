using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class UnitConverterTests
    {
        [Fact]
        public void An_imperial_surface_weight_is_read_back_as_the_stored_metric_value()
        {
            var converter = new UnitConverter(2, DecimalSeparator.Comma, Unite.Imperial, MeasurementType.PoidsSurfacique);

            // 1 kg/mm² shows as 1422,33 lbs/in².
            Assert.Equal("1422,33", converter.SetVal(1.0));
            Assert.Equal(1.0, converter.GetVal("1422,33"), 4);
        }
    }
}

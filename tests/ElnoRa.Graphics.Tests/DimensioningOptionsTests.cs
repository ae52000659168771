using ElnoRa.Graphics.Options;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class DimensioningOptionsTests
    {
        [Fact]
        public void Settings_written_as_xml_come_back_and_unreadable_xml_gives_the_defaults()
        {
            var options = new DimensioningOptions { DecimalLinear = 4, DecimalAngular = 3, DisplayXyz = false, ColorLinear = System.Drawing.Color.Red.ToArgb() };

            var read = DimensioningOptions.Deserialize(DimensioningOptions.Serialize(options));
            Assert.Equal(4, read.DecimalLinear);
            Assert.Equal(3, read.DecimalAngular);
            Assert.False(read.DisplayXyz);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), read.ColorLinear);

            var fallback = DimensioningOptions.Deserialize("<DimensioningOptions><DecimalLinear>x</DecimalLinear>");
            Assert.Equal(2, fallback.DecimalLinear);
            Assert.Equal(1, fallback.DecimalAngular);
            Assert.True(fallback.DisplayXyz);
        }
    }
}

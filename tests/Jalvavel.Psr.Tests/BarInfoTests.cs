using System;
using System.IO;
using System.Xml.Serialization;
using Jalvavel.Psr;
using Xunit;

namespace Jalvavel.Psr.Tests
{
    public class BarInfoTests
    {
        [Fact]
        public void BarDurationsKeepTheirFractionOfASecondThroughAFile()
        {
            var bar = new BarInfo
            {
                DurationTimeSpan = TimeSpan.FromSeconds(90.5),
                ProductionDurationTimeSpan = new TimeSpan(1, 2, 3, 4, 125)
            };
            var path = Path.GetTempFileName();
            var serializer = new XmlSerializer(typeof(BarInfo));
            try
            {
                using (var writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, bar);
                }

                BarInfo read;
                using (var reader = new StreamReader(path))
                {
                    read = (BarInfo)serializer.Deserialize(reader);
                }

                Assert.Equal("P0000DT0000H01M30.500S", read.Duration);
                Assert.Equal(TimeSpan.FromSeconds(90.5), read.DurationTimeSpan);
                Assert.Equal(new TimeSpan(1, 2, 3, 4, 125), read.ProductionDurationTimeSpan);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NegativeAndMalformedDurationsAreTold()
        {
            Assert.Equal(TimeSpan.FromMinutes(-5), new BarInfo { Duration = "-PT5M" }.DurationTimeSpan);
            Assert.Throws<ArgumentOutOfRangeException>(() => new BarInfo { Duration = "5 minutes" }.DurationTimeSpan);
        }
    }
}

using System;
using System.IO;
using Jalvavel.Psr;
using Jalvavel.Psr.Serialization;
using Xunit;

namespace Jalvavel.Psr.Tests
{
    public class PsrSerializerTests
    {
        [Fact]
        public void ReportSavedToAFileOpensWithItsBarsAndOperations()
        {
            var psr = new ProductionStatusReport();
            psr.Bars.Add(new BarInfo { DurationTimeSpan = TimeSpan.FromSeconds(90.5) });
            psr.Operations.Add(new OperationInfo { Operation = "Saw", Project = "P1" });
            var path = Path.GetTempFileName();
            try
            {
                PsrSerializer.Save(psr, path);
                bool isFormatValid = false;
                var read = PsrSerializer.Open(path, ref isFormatValid);

                Assert.True(isFormatValid);
                Assert.Equal("9.0", read.Version);
                Assert.Equal(TimeSpan.FromSeconds(90.5), Assert.Single(read.Bars).DurationTimeSpan);
                Assert.Equal("Saw", Assert.Single(read.Operations).Operation);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BarsAndPartsWithoutTimeTrackingWriteNoTimeTrackingElements()
        {
            var psr = new ProductionStatusReport();
            psr.Bars.Add(new BarInfo());
            psr.Parts.Add(new PartsProduction());

            string xml = new PsrSerializer().Serialize(psr);

            Assert.Contains("<Bar>", xml);
            Assert.Contains("<PartProduction>", xml);
            Assert.DoesNotContain("TimeTrackingElements", xml);
        }

        [Fact]
        public void AnOperationWithoutEndIsShownWithItsFeedbackId()
        {
            var operation = new OperationInfo { Operation = "Saw", MachineName = "M1", FeedbackId = 7 };

            Assert.Equal("(Operation: Saw, FeedbackId: 7, Operator: , EndDate: ", operation.ToString());
        }

        [Fact]
        public void NewerFormatIsToldAndUnknownElementsFail()
        {
            var path = Path.GetTempFileName();
            try
            {
                bool isFormatValid = true;
                File.WriteAllText(path, "<PSRFile><Version>10.0</Version></PSRFile>");
                PsrSerializer.Open(path, ref isFormatValid);
                Assert.False(isFormatValid);

                File.WriteAllText(path, "<PSRFile><Version>9.0</Version><Foo /></PSRFile>");
                var ex = Assert.Throws<PsrSerializerException>(() => PsrSerializer.Open(path, ref isFormatValid));
                Assert.Equal(PsrSerializerExceptionType.Deserialize, ex.Type);
                Assert.Contains("Foo", ex.Details);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

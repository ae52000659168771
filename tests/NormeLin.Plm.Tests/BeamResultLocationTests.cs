using System.Globalization;
using System.Threading;
using NormeLin.Plm.LinearNesting.Result;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class BeamResultLocationTests
    {
        [Fact]
        public void APartLocationWrittenUnderACommaCulture_ReadsBackUnderADotCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                var beam = new BeamResult();
                beam.Items.Add(new PartBeamItem { LinearLocation = 1234.5 });
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                string xml = BeamResult.Serialize(beam);

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                var read = BeamResult.Deserialize(xml);

                Assert.Equal(1234.5, read.GetParts()[0].LinearLocation);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

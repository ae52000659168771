using ValvoNia.Services.Cad.Scribing;
using Xunit;

namespace ValvoNia.Services.Cad.Tests
{
    public class ScribingComputationOptionsTests
    {
        [Fact]
        public void StoredOptionsThatFailValidationGiveTheDefaults()
        {
            var options = new ScribingComputationOptions { EdgeGap = -1 };

            Assert.Equal(1, ScribingComputationOptions.Deserialize(ScribingComputationOptions.Serialize(options)).EdgeGap);
        }
    }
}

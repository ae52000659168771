using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class I_ProfileTests
    {
        [Fact]
        public void IsEqualToProfileT_PlainTProfileOfTheSameSize_Matches()
        {
            var beam = new I_Profile(200, 100, 5.6, 8.5);

            Assert.True(beam.IsEqualToProfileT(new T_Profile(200, 100, 5.6, 8.5)));
            Assert.False(beam.IsEqualToProfileT(new T_Profile(200, 100, 5.6, 10)));
        }
    }
}

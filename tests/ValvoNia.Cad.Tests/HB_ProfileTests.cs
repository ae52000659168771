using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class HB_ProfileTests
    {
        [Fact]
        public void GetHeight_IsTheHexagonsWidthAcrossCorners()
        {
            // 100 across flats is 100 / cos 30 = 115.470 across corners.
            Assert.Equal(115.470, new HB_Profile(100).GetHeight(), 3);
        }
    }
}

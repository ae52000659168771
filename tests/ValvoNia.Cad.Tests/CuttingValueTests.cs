using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class CuttingValueTests
    {
        [Fact]
        public void ValuesDifferingOnlyInSide_SortAsEqual()
        {
            var front = new CuttingValue { WebAngle = 30, FlangeAngle = 10, Side = PartBreakSide.Front };
            var back = new CuttingValue { WebAngle = 30, FlangeAngle = 10, Side = PartBreakSide.Back };

            Assert.Equal(0, front.CompareTo(back));
            Assert.Equal(0, back.CompareTo(front));
        }
    }
}

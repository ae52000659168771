using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class MHTCTests
    {
        [Fact]
        public void BottomNotchGivenByCAndD_IsDrawnFromThem()
        {
            // C = 50 up the web from the bottom edge and D = 45, so the notch reaches 50 along X.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("C", 50), ("D", 45));

            var geometry = MacroTests.Draw("MHTC", macro);

            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 0, -150, 0, -100, 50, -150);
            MacroTests.AssertCorners(geometry[PartPlane.BottomFlange].Single().Item1, 50, 75);
        }
    }
}

using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G2F97Tests
    {
        [Fact]
        public void ZeroRadius_JoinsTheNotchEndsWithAStraightEdge()
        {
            var macro = MacroTests.MacroOnBeam("SCBI01", ("A", 100), ("B", 60), ("C", 20), ("D", 10), ("R", 0));

            var geometry = MacroTests.Draw("G2F97", macro);

            // (0, 300 - B) to (D, 300 - 10.7 - C), along the flange underside to A and back;
            // drawn for the top corner, y becomes 150 - y.
            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 0, -90, 10, -119.3, 100, -139.3, 0, -139.3);
        }
    }
}

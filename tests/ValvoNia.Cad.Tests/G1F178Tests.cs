using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F178Tests
    {
        [Fact]
        public void ZeroRadii_CutBothFlangeEndsStraight()
        {
            // Notches end at A = 50 (bottom) and F = 50 (top); with no bevel angles the web cuts
            // meet the flanges there.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 50), ("B", 100), ("C", 2), ("D", 2), ("E", 60),
                ("F", 50), ("G", 100), ("H", 2), ("I", 2), ("L", 60), ("R", 0), ("S", 0));

            var geometry = MacroTests.Draw("G1F178", macro);

            // The bottom flange end stays 0.1 short of the web cut, the top one meets it; both
            // run across the 150 flange, moved down by half its width.
            MacroTests.AssertCorners(geometry[PartPlane.BottomFlange].Last().Item1, 0, -75, 49.9, -75, 49.9, 75, 0, 75);
            MacroTests.AssertCorners(geometry[PartPlane.TopFlange].First().Item1, 0, -75, 50, -75, 50, 75, 0, 75);
        }
    }
}

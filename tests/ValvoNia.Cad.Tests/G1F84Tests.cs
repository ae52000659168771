using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F84Tests
    {
        [Fact]
        public void ZeroRadius_JoinsTheFarCornersWithAStraightEdge()
        {
            // Opening C = 40 centred at B = 150, widened by D = 10 at the beam end, A = 80 deep.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 80), ("B", 150), ("C", 40), ("D", 10), ("R", 0));

            var geometry = MacroTests.Draw("G1F84", macro);

            // Drawn from the bottom-left corner, moved down by half the height (300 / 2).
            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 0, -30, 80, -20, 80, 20, 0, 30);
        }
    }
}

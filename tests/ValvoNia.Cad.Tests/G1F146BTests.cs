using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F146BTests
    {
        [Fact]
        public void WebCutFromTheTopFlange_CutsTheTopFlangeStraightAtA()
        {
            // Web cut A = 80 from the top flange down to D = 100, then B = 60 on to the bottom flange.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 80), ("B", 60), ("C", 20), ("D", 100));

            var geometry = MacroTests.Draw("G1F146B", macro);

            // Beside the cap strip at the beam end, one line across the 150 flange at x = A.
            var cut = geometry[PartPlane.TopFlange].Select(t => t.Item1).Single(p => p.Curves.Count == 1).Curves[0];
            MacroTests.AssertPoint(80, -75, cut.StartPoint);
            MacroTests.AssertPoint(80, 75, cut.EndPoint);
            // The bottom flange keeps only its outline.
            Assert.Equal(4, geometry[PartPlane.BottomFlange].Single().Item1.Curves.Count);
        }
    }
}

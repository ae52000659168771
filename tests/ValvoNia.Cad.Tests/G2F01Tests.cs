using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G2F01Tests
    {
        [Fact]
        public void FilletEndingInTheFlange_ClosesTheCopeOnce()
        {
            // Cope B = 15 deep under a 10.7 flange, so the R = 8 fillet ends inside the flange.
            var macro = MacroTests.MacroOnBeam("SCBI01", ("A", 100), ("B", 15), ("C", 20), ("D", 15), ("E", 30), ("R", 8));

            var geometry = MacroTests.Draw("G2F01", macro);

            // Moved down by half the height (300 / 2): the fillet runs from (92, 135) to
            // (100, 143), then the cut goes straight up to the top edge and back to x = 0.
            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 0, 115, 30, 135, 92, 135, 100, 143, 100, 150, 0, 150);
        }
    }
}

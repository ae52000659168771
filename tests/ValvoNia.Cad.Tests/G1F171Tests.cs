using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F171Tests
    {
        [Fact]
        public void TopFlangeStrip_IsAsLongAsTheTopNotch()
        {
            // Bottom notch A = 80 by B = 60, top notch C = 50 wide and D = 40 deep, square corners.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 80), ("B", 60), ("C", 50), ("D", 40), ("R", 0));

            var geometry = MacroTests.Draw("G1F171", macro);

            // The strip of flange thickness under the top edge, moved down by half the height.
            var strip = geometry[PartPlane.FrontWeb].Select(t => t.Item1).Single(p => Math.Abs(p.Curves[0].StartPoint.Y - 150) < 1e-6);
            MacroTests.AssertCorners(strip, 0, 150, 50, 150, 50, 139.3, 0, 139.3);
        }
    }
}

using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F144ATests
    {
        [Fact]
        public void ZeroRadius_TurnsTheTopNotchAtASharpCorner()
        {
            // The web edge rises at x = A = 100 to C = 60 below the top, runs B = 50 along and steps up
            // to the top flange, with no fillet.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 100), ("B", 50), ("C", 60), ("R", 0));

            var geometry = MacroTests.Draw("G1F144A", macro);

            var curves = geometry[PartPlane.FrontWeb].SelectMany(t => t.Item1.Curves).ToList();
            // From the notch floor straight up to the top flange at x = A + B, moved down by 150.
            var corner = curves.Single(c => Math.Abs(c.StartPoint.Y - 90) < 1e-6 && Math.Abs(c.EndPoint.Y - 139.3) < 1e-6);
            MacroTests.AssertPoint(150, 90, corner.StartPoint);
            MacroTests.AssertPoint(150, 139.3, corner.EndPoint);
        }
    }
}

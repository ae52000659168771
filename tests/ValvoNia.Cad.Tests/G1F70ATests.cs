using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F70ATests
    {
        [Fact]
        public void FlangeCornerFillet_IsTangentToTheFlangeEdgeAndTheNotch()
        {
            // Flange notch from (80, 0) up to (60, 70), across to (80, 70) and up to the edge at
            // (60, 150); ALFA = 5 rounds the corners at (60, 70) and (60, 150), S = 0.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 20), ("B", 20), ("C", 20), ("D", 60), ("E", 20), ("F", 20),
                ("G", 60), ("H", 20), ("I", 60), ("L", 20), ("M", 70), ("ALFA", 5));

            var geometry = MacroTests.Draw("G1F70A", macro);

            var flange = geometry[PartPlane.BottomFlange].Single().Item1;
            var fillet = flange.Curves.OfType<Arc2D>().Last();
            // The corner at (60, 150) between the edge towards +x and the notch towards (80, 70);
            // y is moved down by 75.
            double half = Math.Atan2(80, 20) / 2;
            MacroTests.AssertPoint(60 + 5 / Math.Tan(half), 70, fillet.Center);
            MacroTests.AssertPoint(60 + 5 / Math.Tan(half), 75, fillet.StartPoint);
            // The closing line leaves from there along the edge.
            var closing = flange.Curves[flange.Curves.IndexOf(fillet) + 1];
            MacroTests.AssertPoint(60 + 5 / Math.Tan(half), 75, closing.StartPoint);
            MacroTests.AssertPoint(0, 75, closing.EndPoint);
        }
    }
}

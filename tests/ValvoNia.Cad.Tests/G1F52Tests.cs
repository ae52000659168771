using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F52Tests
    {
        [Fact]
        public void TopFilletAndTopFlangeBevel_FollowTheTopOfTheWeb()
        {
            // The top cut runs from (0, 200) to the corner (40, 240) and on to (60, 300), rounded
            // with S = 10; ALFA = 10 skews both flange bevels.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 40), ("B", 100), ("C", 20), ("D", 150),
                ("F", 40), ("G", 60), ("H", 20), ("I", 100), ("S", 10), ("ALFA", 10));

            var geometry = MacroTests.Draw("G1F52", macro);

            // y is moved down by 150: the fillet starts on y = x + 50 and ends on y = 90 + 3(x - 40).
            var fillet = geometry[PartPlane.FrontWeb].First().Item1.Curves.OfType<Arc2D>().Single();
            Assert.Equal(fillet.StartPoint.X + 50, fillet.StartPoint.Y, 6);
            Assert.Equal(90 + 3 * (fillet.EndPoint.X - 40), fillet.EndPoint.Y, 6);
            // The top bevel lies on the top flange at the top web bevel's edge, 60 + 75 tan 10,
            // from the far edge, as the top flange's width axis runs the other way.
            var bevel = geometry[PartPlane.TopFlange].First().Item1.Curves.Single();
            double shift = 75 * Math.Tan(10 * Math.PI / 180);
            MacroTests.AssertPoint(60 + shift, 75, bevel.StartPoint);
            MacroTests.AssertPoint(60 - shift, -75, bevel.EndPoint);
        }
    }
}

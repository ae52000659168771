using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F05BTests
    {
        [Fact]
        public void TopFlangeCut_RunsFromTheFlangeEdgeToTheMirroredNotchPoint()
        {
            // The notch point sits B = 10 below the bottom flange's centre line, so on the top
            // flange, measured from the other edge, it is 10 above it. The two top cuts are moved
            // along by the web bevels: H * tan(G) = 4 and (10.7 - L) * tan(F) = 8.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 50), ("B", 10), ("C", 30), ("D", 2.7), ("E", 4), ("F", 45), ("G", 45),
                ("H", 4), ("L", 2.7), ("ALFA", 45), ("BETA", 45));

            var geometry = MacroTests.Draw("G1F05B", macro);

            var top = geometry[PartPlane.TopFlange].Select(t => t.Item1.Curves.Single()).Take(2).ToList();
            MacroTests.AssertPoint(54, -75, top[0].StartPoint);
            MacroTests.AssertPoint(4, 10, top[0].EndPoint);
            MacroTests.AssertPoint(8, 10, top[1].StartPoint);
            MacroTests.AssertPoint(38, 75, top[1].EndPoint);
        }
    }
}

using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G3F35Tests
    {
        [Fact]
        public void BackWebWithRoundedCorners_RoundsEachCornerOfTheMirroredOpening()
        {
            // G = 1 draws on the back web from the top: the 40 x 60 opening centred at (100, 50)
            // becomes x 80..120, y 130..70 once moved by half the 300 height.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 100), ("B", 50), ("C", 40), ("D", 60), ("E", 10), ("R", 5), ("S", 8), ("G", 1));

            var web = MacroTests.Draw("G3F35", macro)[PartPlane.FrontWeb].Single().Item1;

            var corners = web.Curves.OfType<Arc2D>().Where(a => System.Math.Abs(a.Radius - 8) < 1e-6).ToList();
            Assert.Equal(4, corners.Count);
            double h = 8 / System.Math.Sqrt(2);
            MacroTests.AssertPoint(88, 122, corners[0].Center);
            MacroTests.AssertPoint(88 - h, 122 + h, corners[0].PointAt(0.5));
            MacroTests.AssertPoint(112, 122, corners[1].Center);
            MacroTests.AssertPoint(112 + h, 122 + h, corners[1].PointAt(0.5));
            MacroTests.AssertPoint(112, 78, corners[2].Center);
            MacroTests.AssertPoint(112 + h, 78 - h, corners[2].PointAt(0.5));
            MacroTests.AssertPoint(88, 78, corners[3].Center);
            MacroTests.AssertPoint(88 - h, 78 - h, corners[3].PointAt(0.5));
        }
    }
}

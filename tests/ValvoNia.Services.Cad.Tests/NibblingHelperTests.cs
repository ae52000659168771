using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Services.Cad.Nibbling;
using Xunit;

namespace ValvoNia.Services.Cad.Tests
{
    public class NibblingHelperTests
    {
        private static PartHole RectangleHole()
        {
            // Rectangle of 40 x 10 with round corners of 10: outer extent 50 x 20.
            var hole = new PartHole(PartHoleGeometry.Rectangle) { Length = 40, Width = 10, Diameter = 10 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(0, 0, 0));
            return hole;
        }

        private static NibblingOptions Options(params NibblingTool[] tools)
        {
            return new NibblingOptions { ActivateConversion = true, Roughness = 0.5, Tools = tools.ToList() };
        }

        [Fact]
        public void Rectangle_hole_is_nibbled_with_the_largest_flat_tool_that_fits()
        {
            var small = new NibblingTool { Length = 5, Width = 5, Diameter = 0 };
            var large = new NibblingTool { Length = 20, Width = 10, Diameter = 0 };
            var tooBig = new NibblingTool { Length = 50, Width = 10, Diameter = 0 };

            List<PartHole> hits = NibblingHelper.TryNibble(Options(small, large, tooBig), RectangleHole());

            Assert.NotNull(hits);
            Assert.NotEmpty(hits);
            Assert.All(hits, h =>
            {
                Assert.Equal(PartHoleGeometry.Rectangle, h.Geometry);
                Assert.Equal(20, h.Length, 6);
                Assert.Equal(10, h.Width, 6);
            });
        }

        [Fact]
        public void Without_a_flat_tool_the_round_tool_of_width_minus_diameter_is_taken()
        {
            // Rectangle 40 x 20 with corners of 5: no flat tool, so the round tool needs 20 - 5 = 15.
            var hole = new PartHole(PartHoleGeometry.Rectangle) { Length = 40, Width = 20, Diameter = 5 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(0, 0, 0));
            var other = new NibblingTool { Length = 20, Width = 0, Diameter = 12 };
            var match = new NibblingTool { Length = 20, Width = 0, Diameter = 15 };

            List<PartHole> hits = NibblingHelper.TryNibble(Options(other, match), hole);

            Assert.NotNull(hits);
            Assert.NotEmpty(hits);
            Assert.All(hits, h => Assert.Equal(15, h.Diameter, 6));
        }

        [Fact]
        public void Nibbling_switched_off_gives_no_strokes()
        {
            var options = Options(new NibblingTool { Length = 20, Width = 10, Diameter = 0 });
            options.ActivateConversion = false;

            Assert.Null(NibblingHelper.TryNibble(options, RectangleHole()));
        }
    }
}

using System;
using ElnoRa.ToolPath.File;
using Xunit;

namespace ElnoRa.Tests
{
    public class ToolPathArcTests
    {
        [Fact]
        public void An_arc_gets_its_centre_from_the_radius_and_a_sweep_signed_by_its_direction()
        {
            // From (0,0) to (6,8) with radius 13: the chord is 10, so the centre is 12 from its middle.
            var byRadius = new ToolPathArc(6, 8, 0, 0, 13, default(ToolPathTechnology), ToolPathSensArc.Trigo);
            Assert.Equal(-6.6, byRadius.XCentre, 6);
            Assert.Equal(11.2, byRadius.YCentre, 6);

            // A quarter of the circle of radius 10 round the origin, from (10,0) to (0,10).
            var trigo = new ToolPathArc(0, 10, 10, 0, 0, 0, default(ToolPathTechnology), ToolPathSensArc.Trigo);
            var clockwise = new ToolPathArc(0, 10, 10, 0, 0, 0, default(ToolPathTechnology), ToolPathSensArc.Clockwise);
            Assert.Equal(10, trigo.Rayon, 6);
            Assert.Equal(0, trigo.Deb, 6);
            Assert.Equal(90, trigo.Fin, 6);
            Assert.Equal(-270, clockwise.Fin, 6);
        }

        [Fact]
        public void A_clockwise_arc_from_100_to_150_degrees_goes_the_long_way_round()
        {
            // Round the origin with radius 10: clockwise from 100 degrees back round to 150 degrees is 310 degrees.
            double r = 10, deb = 100 * Math.PI / 180, fin = 150 * Math.PI / 180;
            var arc = new ToolPathArc(r * Math.Cos(fin), r * Math.Sin(fin), r * Math.Cos(deb), r * Math.Sin(deb), 0, 0, default(ToolPathTechnology), ToolPathSensArc.Clockwise);

            Assert.Equal(100, arc.Deb, 6);
            Assert.Equal(-310, arc.Fin, 6);
            Assert.Equal(310 * 2 * Math.PI * r / 360, arc.GetDistance(), 6);
        }
    }
}

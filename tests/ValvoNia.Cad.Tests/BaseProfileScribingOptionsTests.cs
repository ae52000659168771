using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Scribing;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class BaseProfileScribingOptionsTests
    {
        // A clockwise sub-path whose lowest point (10,-5) lies right of its leftmost point (0,0):
        // the marked path starts at the leftmost point, and the caller's path keeps its own run.
        [Fact]
        public void GetOptimizedPath_StartsASubPathAtItsLeftmostPointAndLeavesTheCallersPath()
        {
            var options = new FlatProfileScribingOptions(0, ScribingLineState.Full);
            var path = new Path2D(new ICurve2D[]
            {
                new Segment2D(new Point2D(0.0, 0.0), new Point2D(10.0, 10.0)),
                new Segment2D(new Point2D(10.0, 10.0), new Point2D(20.0, 0.0)),
                new Segment2D(new Point2D(20.0, 0.0), new Point2D(10.0, -5.0)),
                new Segment2D(new Point2D(10.0, -5.0), new Point2D(0.0, 0.0)),
            }, false);

            var result = Assert.Single(options.GetOptimizedPath(path));

            Assert.True(result.Curves[0].StartPoint.Equals(new Point2D(0.0, 0.0)));
            Assert.True(path.Curves[0].EndPoint.Equals(new Point2D(10.0, 10.0)));
        }
    }
}

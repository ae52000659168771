using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Scribing;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class RoundTubeProfileScribingOptionsTests
    {
        // In unknown mode a partial line with only Start set marks the first curve alone.
        [Fact]
        public void GetOptimizedPath_InUnknownModeMarksOnlyTheRequestedCurves()
        {
            var options = new RoundTubeProfileScribingOptions(10, ScribingLineState.Partial);
            options.Segments[0].Middle = false;
            options.Segments[0].End = false;
            var path = new Path2D(new ICurve2D[]
            {
                new Segment2D(new Point2D(0.0, 0.0), new Point2D(100.0, 0.0)),
                new Segment2D(new Point2D(100.0, 0.0), new Point2D(100.0, 100.0)),
                new Segment2D(new Point2D(100.0, 100.0), new Point2D(0.0, 100.0)),
                new Segment2D(new Point2D(0.0, 100.0), new Point2D(0.0, 0.0)),
            }, false);

            var result = Assert.Single(options.GetOptimizedPath(path, 10, true));

            Assert.True(result.Curves[0].StartPoint.Equals(new Point2D(0.0, 0.0)));
            Assert.True(result.Curves[0].EndPoint.Equals(new Point2D(100.0, 0.0)));
        }
    }
}

using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class Path2DTests
    {
        [Fact]
        public void Reverse_RunsAnOpenPathFromItsEndBackToItsStart()
        {
            var path = new Path2D(new ICurve2D[]
            {
                new Segment2D(new Point2D(0.0, 0.0), new Point2D(1.0, 0.0)),
                new Segment2D(new Point2D(1.0, 0.0), new Point2D(1.0, 1.0)),
            }, true);

            path.Reverse();

            Assert.True(path.StartPoint.Equals(new Point2D(1.0, 1.0)));
            Assert.True(path.Curves[0].EndPoint.Equals(path.Curves[1].StartPoint));
            Assert.True(path.EndPoint.Equals(new Point2D(0.0, 0.0)));
        }
    }
}

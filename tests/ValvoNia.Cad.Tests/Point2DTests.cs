using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class Point2DTests
    {
        [Fact]
        public void DistanceTo_ASegment_IsTakenToItsNearerEnd_BeyondTheSegment()
        {
            var segment = new Segment2D(new Point2D(0.0, 0.0), new Point2D(10.0, 0.0));

            Assert.Equal(5.0, new Point2D(15.0, 0.0).DistanceTo(segment), 6);
        }
    }
}

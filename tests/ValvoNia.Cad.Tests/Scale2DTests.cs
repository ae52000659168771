using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class Scale2DTests
    {
        [Fact]
        public void ScalingASegmentAboutItsStart_KeepsTheStartAndDoublesTheLength()
        {
            var segment = new Segment2D(new Point2D(3.0, 4.0), new Point2D(5.0, 4.0));

            segment.Scale(new Point2D(3.0, 4.0), 2.0);

            Assert.Equal(3.0, segment.StartPoint.X, 6);
            Assert.Equal(4.0, segment.StartPoint.Y, 6);
            Assert.Equal(7.0, segment.EndPoint.X, 6);
            Assert.Equal(4.0, segment.EndPoint.Y, 6);
        }
    }
}

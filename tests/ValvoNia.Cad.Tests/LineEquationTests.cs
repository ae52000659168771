using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class LineEquationTests
    {
        [Fact]
        public void ALineBuiltFromCoefficients_EndsOneHundredUnitsAlongItself()
        {
            // x - y = 0, the diagonal through the origin.
            var line = new Line2D(1.0, -1.0, 0.0);

            Assert.Equal(100.0, Point2D.Distance(line.StartPoint, line.EndPoint), 6);
            Assert.Equal(line.EndPoint.X, line.EndPoint.Y, 6);
        }
    }
}

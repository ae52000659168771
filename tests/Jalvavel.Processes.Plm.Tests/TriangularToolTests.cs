using Jalvavel.Processes.Alridex.NotchTool.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    // The triangular notch tool lays its notches along a cut edge, one step (side length less overlap) apart.
    public class TriangularToolTests
    {
        [Theory]
        [InlineData(8d, 2)]   // the edge is two whole steps: no notch beyond it
        [InlineData(9d, 3)]   // a remainder takes one more notch
        public void NotchesCoverTheEdgeWithoutOneBeyondIt(double edgeLength, int expected)
        {
            // Width 6 and Height 4 give a side of 5; with an overlap of 1 the step is 4.
            var tool = new TriangularTool { Width = 6, Height = 4, Overlap = 1 };

            Assert.Equal(expected, tool.GetPoints(edgeLength, new Point2D(0, 0), 1, 1).Length);
        }
    }
}

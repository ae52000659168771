using ValvoNia.Cad.Graphics;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// The CAD objects a graphics model is drawn from.
    /// </summary>
    public class GraphicsDataTests
    {
        [Fact]
        public void Cam3D_AssignedTwice_ReturnsTheLastOne()
        {
            var data = new GraphicsData();
            var second = new ValvoNia.Cad.Cam3D.Cam3D();
            data.Cam3D = new ValvoNia.Cad.Cam3D.Cam3D();
            data.Cam3D = second;

            Assert.Same(second, data.Cam3D);
        }
    }
}

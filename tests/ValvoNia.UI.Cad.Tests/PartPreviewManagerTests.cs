using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Preview;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class PartPreviewManagerTests
    {
        // The control is not needed to ask which viewports the manager builds (a GraphicControl
        // itself cannot be made here: its options read hidden strings that are not in the commit).
        [Fact]
        public void IsSupported_TakesThe2DModellersFor2DAndTheExtrudedOneFor3D()
        {
            var manager = new PartPreviewManager(null);

            Assert.True(manager.IsSupported(DisplayType.Display2D, ModellerType.Cam3DWith2DGeometries));
            Assert.True(manager.IsSupported(DisplayType.Display3D, ModellerType.Cam3DWithProfileItemExtruded));
            Assert.False(manager.IsSupported(DisplayType.Display3D, ModellerType.Cam3DWith2DGeometries));
        }
    }
}

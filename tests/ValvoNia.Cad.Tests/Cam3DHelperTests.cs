using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// How Cam3DHelper names the face of a part that a plane lies on.
    /// </summary>
    public class Cam3DHelperTests
    {
        [Fact]
        public void GetPlane_WithAnExtrusion_KeepsTheSideOfTheWeb()
        {
            // A face extruded along the beam stays on its own web; a cut extruded into the front
            // web, the way the macros build it, is on the front web too.
            Assert.Equal(PartPlane.FrontWeb, Cam3DHelper.GetPlane(PartPlane.FrontWeb.GetPlane(), Vector3D.AxisX));
            Assert.Equal(PartPlane.BackWeb, Cam3DHelper.GetPlane(PartPlane.BackWeb.GetPlane(), Vector3D.AxisX));
            Assert.Equal(PartPlane.FrontWeb, Cam3DHelper.GetPlane(PartPlane.FrontWeb.GetPlane(), Vector3D.NegativeAxisZ));
        }
    }
}

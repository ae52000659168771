using System.Collections.Generic;
using System.Linq;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Xunit;

namespace CadGeometryTests
{
    public class CoordinateSystemTests
    {
        [Fact]
        public void FreshSystems_CompareEqualAndPrintTheirZAxis()
        {
            var cs = new CoordinateSystem();

            Assert.True(cs.Equals(new CoordinateSystem(), 1e-6));
            Assert.EndsWith("Versor Z: " + Vector3D.AxisZ + " }", new CoordinateSystem().ToString());
        }
    }

    public class CurveTangentTests
    {
        [Fact]
        public void ClockwiseArc_TangentFollowsTheWayItRuns()
        {
            var arc = new Arc(new PlanarSurface(new Point3D(), Vector3D.AxisZ), new Point3D(), new Point3D(1, 0, 0), new Point3D(-1, 0, 0), CurveOrientationType.Clockwise);

            Assert.Equal(new Point3D(0, -1, 0), arc.PointAt(0.5));
            Assert.Equal(new Vector3D(0, -1, 0), arc.TangentAt(0));
        }
    }
}

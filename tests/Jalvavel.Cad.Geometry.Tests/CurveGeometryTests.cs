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
}

using System;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Points of 3D arcs.
    /// </summary>
    public class Arc3DTests
    {
        [Fact]
        public void MidPoint_OfAQuarterArc_LiesHalfwayAlongIt()
        {
            var arc = new Arc3D(new Point3D(0, 0, 0), 10.0, 0.0, Math.PI / 2);

            Point3D mid = arc.MidPoint;

            Assert.Equal(10.0 * Math.Cos(Math.PI / 4), mid.X, 6);
            Assert.Equal(10.0 * Math.Sin(Math.PI / 4), mid.Y, 6);
        }
    }
}

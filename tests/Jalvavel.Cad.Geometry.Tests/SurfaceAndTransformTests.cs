using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Xunit;

namespace CadGeometryTests
{
    public class SurfaceAndTransformTests
    {
        [Fact]
        public void SplineThroughThreeDPoints_WeighsThemOne()
        {
            var spline = new Spline(1, new List<Point3D> { new Point3D(0, 0, 0), new Point3D(4, 0, 0) }, new List<double> { 0, 0, 1, 1 });

            Assert.Equal(new Point3D(2, 0, 0), spline.PointAt(0.5));
        }

        [Fact]
        public void CircleIsInAParallelPlane_OnlyWhereThatPlaneRuns()
        {
            var circle = new Circle(new Point3D(0, 0, 5), 1);

            Assert.False(circle.IsInPlane(new PlanarSurface(new Point3D(0, 0, -5), Vector3D.AxisZ)));
            Assert.True(circle.IsInPlane(new PlanarSurface(new Point3D(0, 0, 5), Vector3D.NegativeAxisZ)));
        }

        [Fact]
        public void QuarterTurn_HasTheAngleHalfPi()
        {
            Assert.Equal(Math.PI / 2, new Rotation(Vector3D.AxisZ, Math.PI / 2).GetAngle(), 9);
        }

        [Fact]
        public void VectorBelowXY_HasANegativeAngleFromXY()
        {
            Assert.Equal(-Math.PI / 4, new Vector3D(1, 0, -1).AngleFromXY, 9);
            Assert.Equal(Math.PI / 4, new Vector3D(1, 0, 1).AngleFromXY, 9);
        }

        [Fact]
        public void ClonedTransformation_MovesWithoutMovingTheOriginal()
        {
            var original = new Transformation();
            var clone = (Transformation)original.Clone();

            clone.Translation = new Translation(new Vector3D(5, 0, 0));

            Assert.True(original.IsIdentity());
        }

        [Fact]
        public void PointsEqualWithinTolerance_AreOneKeyOfAHashSet()
        {
            var points = new HashSet<Point3D> { new Point3D(0, 0, 0) };

            Assert.Contains(new Point3D(1e-7, 0, 0), points);
        }
    }
}

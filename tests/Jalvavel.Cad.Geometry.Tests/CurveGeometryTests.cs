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

    public class PathSimplificationTests
    {
        [Fact]
        public void SuppressAlignments_OnSegmentThenArc_MergesOnlyTheAlignedSegments()
        {
            var path = new Path(new List<ITrimmedCurve>
            {
                new Segment(new Point3D(-1, -2, 0), new Point3D(-1, 0, 0)),
                new Arc(new Point3D(-1, 0, 0), new Point3D(0, 1, 0), new Point3D(1, 0, 0)),
                new Segment(new Point3D(1, 0, 0), new Point3D(1, -1, 0)),
                new Segment(new Point3D(1, -1, 0), new Point3D(1, -2, 0)),
            });

            path.SuppressAlignments();

            Assert.Equal(CurveType.Arc, path.Curves[1].CurveType);
            Assert.Equal(new Point3D(1, -2, 0), path.Curves[2].EndPoint);
        }

        [Fact]
        public void Unpolygonize_OnAHalfCirclePolyline_KeepsTheWholeRun()
        {
            var points = Enumerable.Range(0, 17)
                .Select(i => new Point3D(10 * System.Math.Cos(System.Math.PI * i / 16), 10 * System.Math.Sin(System.Math.PI * i / 16), 0))
                .ToList();
            var path = new Path(points, closePath: false);

            path.Unpolygonize(0.1);

            Assert.True(path.AreCurvesConnected());
            Assert.Equal(new Point3D(10, 0, 0), path.StartPoint);
            Assert.Equal(new Point3D(-10, 0, 0), path.EndPoint);
        }
    }

    public class IntersectionOnPlaneTests
    {
        [Fact]
        public void CirclesOnARaisedPlane_MeetOnThatPlane()
        {
            var c1 = new Circle(new PlanarSurface(new Point3D(0, 0, 5), Vector3D.AxisZ), 5);
            var c2 = new Circle(new PlanarSurface(new Point3D(6, 0, 5), Vector3D.AxisZ), 5);

            Assert.Equal(CircleIntersectionType.TwoPoints, CurveHelper.Intersection(c1, c2, out Point3D p1, out Point3D p2));
            var points = new[] { p1, p2 }.OrderBy(p => p.Y).ToArray();
            Assert.Equal(new Point3D(3, -4, 5), points[0]);
            Assert.Equal(new Point3D(3, 4, 5), points[1]);
        }

        [Fact]
        public void LineAcrossACircleOnTheYZPlane_MeetsItTwice()
        {
            var circle = new Circle(new PlanarSurface(new Point3D(), Vector3D.AxisY, Vector3D.AxisZ), 5);
            var line = new Line(new Point3D(0, -10, 3), new Point3D(0, 10, 3));

            Assert.Equal(CircleLineIntersectionType.TwoPoints, CurveHelper.Intersection(circle, line, out Point3D p1, out Point3D p2));
            var points = new[] { p1, p2 }.OrderBy(p => p.Y).ToArray();
            Assert.Equal(new Point3D(0, -4, 3), points[0]);
            Assert.Equal(new Point3D(0, 4, 3), points[1]);
        }
    }
}

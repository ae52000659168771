using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Xunit;

namespace CadGeometryTests
{
    public class TransformTests
    {
        [Fact]
        public void PointTransformedByMatrix_IsRotatedAboutZThenTranslated()
        {
            // The job "transform point by matrix": a 4x4 homogeneous matrix, a quarter turn about Z
            // and a move of (10, 20, 30).
            var matrix = new Matrix(new double[,]
            {
                { 0, -1, 0, 10 },
                { 1,  0, 0, 20 },
                { 0,  0, 1, 30 },
                { 0,  0, 0, 1 },
            });
            var point = new Point3D(1, 2, 3);

            point.TransformBy(matrix);

            Assert.Equal(new Point3D(8, 21, 33), point);
        }

        [Fact]
        public void RotationAboutAPoint_KeepsThePointAndTheInverseUndoesIt()
        {
            var rotation = new Rotation(Vector3D.AxisZ, Math.PI / 2, new Point3D(1, 1, 0));
            var center = new Point3D(1, 1, 0);
            var p = new Point3D(2, 1, 0);

            center.TransformBy(rotation);
            p.TransformBy(rotation);
            Assert.Equal(new Point3D(1, 1, 0), center);
            Assert.Equal(new Point3D(1, 2, 0), p);
            Assert.True(rotation.IsValid());

            var back = new Transformation(Matrix.Inverse(rotation.Matrix));
            p.TransformBy(back);
            Assert.Equal(new Point3D(2, 1, 0), p);
        }

        [Fact]
        public void SingularMatrix_CannotBeInverted()
        {
            var m = new Matrix(new double[,] { { 1, 2 }, { 2, 4 } });
            Assert.Throws<MatrixSingularException>(() => Matrix.Inverse(m));
        }

        [Fact]
        public void DirectionsIgnoreTheTranslationPart()
        {
            var v = new Vector3D(1, 0, 0);
            v.TransformBy(new Translation(new Vector3D(5, 5, 5)));
            Assert.Equal(new Vector3D(1, 0, 0), v);
        }

        [Fact]
        public void ScaleAboutAFixedPoint_IsAScaleButNoRotation()
        {
            var scale = new Scale(2, new Point3D(1, 1, 1));
            var p = new Point3D(2, 1, 1);
            p.TransformBy(scale);
            Assert.Equal(new Point3D(3, 1, 1), p);
            Assert.True(scale.IsValid());
            Assert.False(new Rotation(scale.Matrix).IsValid());
        }
    }

    public class ToleranceTests
    {
        [Fact]
        public void PointsAreEqualWithinAEuclideanDistance_NotPerAxis()
        {
            var origin = new Point3D(0, 0, 0);
            Assert.True(origin.Equals(new Point3D(7e-7, 7e-7, 0)));
            Assert.False(origin.Equals(new Point3D(8e-7, 8e-7, 0)));
            Assert.True(origin.Equals(new Point3D(8e-7, 8e-7, 0), 1e-5));
        }

        [Fact]
        public void PointOnPlane_UsesTheGivenTolerance()
        {
            var plane = new PlanarSurface(new Point3D(0, 0, 5), Vector3D.AxisZ);
            Assert.True(new Point3D(3, 4, 5.0000005).IsOn(plane));
            Assert.False(new Point3D(3, 4, 5.00001).IsOn(plane));
            Assert.Equal(new Point3D(3, 4, 5), new Point3D(3, 4, 9).ProjectTo(plane));
        }
    }

    public class CurveEvaluationTests
    {
        [Fact]
        public void ArcThroughThreePoints_HasTheirCircleAndRunsThroughTheMiddlePoint()
        {
            var arc = new Arc(new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(-1, 0, 0));

            Assert.Equal(new Point3D(0, 0, 0), arc.Center);
            Assert.Equal(1.0, arc.Radius, 9);
            Assert.Equal(Math.PI, arc.Length, 9);
            Assert.Equal(new Point3D(0, 1, 0), arc.PointAt(0.5));
            Assert.Equal(new Point3D(-1, 0, 0), arc.PointAt(1));
        }

        [Fact]
        public void ArcThroughAMiddlePointBelow_RunsClockwise()
        {
            var arc = new Arc(new Point3D(1, 0, 0), new Point3D(0, -1, 0), new Point3D(-1, 0, 0));

            Assert.Equal(new Point3D(0, -1, 0), arc.PointAt(0.5));
            Assert.True(new Point3D(0, -1, 0).IsOn(arc));
            Assert.False(new Point3D(0, 1, 0).IsOn(arc));
        }

        [Fact]
        public void SegmentPointAt_IsLinearAndRejectsParametersOutsideZeroOne()
        {
            var s = new Segment(new Point3D(0, 0, 0), new Point3D(4, 2, 0));
            Assert.Equal(new Point3D(1, 0.5, 0), s.PointAt(0.25));
            Assert.Throws<ArgumentOutOfRangeException>(() => s.PointAt(1.5));
        }

        [Fact]
        public void PathPointAt_FollowsTheLengthAcrossItsCurves()
        {
            var path = new Path(new List<Point3D> { new Point3D(0, 0, 0), new Point3D(4, 0, 0), new Point3D(4, 4, 0) }, closePath: false);

            Assert.Equal(new Point3D(4, 0, 0), path.PointAt(0.5));
            Assert.Equal(new Point3D(4, 2, 0), path.PointAt(0.75));
            Assert.Equal(new Vector3D(0, 1, 0), path.TangentAt(0.75));
        }

        [Fact]
        public void PolygonizedCircle_StaysWithinTheChordalError()
        {
            var circle = new Circle(new Point3D(0, 0, 0), 10);
            var path = new Path((ITrimmedCurve)circle);

            path.Polygonize(0.01);

            Assert.True(path.ContainsOnly(CurveType.Segment));
            Assert.True(path.Curves.Count > 3);
            Assert.True(path.IsClosed());
            foreach (Segment s in path.Curves.Cast<Segment>())
            {
                // The sagitta of each chord is the distance from the chord's middle to the circle.
                double sagitta = 10 - s.PointAt(0.5).DistanceTo(new Point3D(0, 0, 0));
                Assert.InRange(sagitta, 0, 0.01 + 1e-9);
            }
        }

        [Fact]
        public void PolygonizedPathOfSegmentAndArc_KeepsItsEnds()
        {
            var segment = new Segment(new Point3D(-1, -2, 0), new Point3D(-1, 0, 0));
            var arc = new Arc(new Point3D(-1, 0, 0), new Point3D(0, 1, 0), new Point3D(1, 0, 0));
            var path = new Path(new List<ITrimmedCurve> { segment, arc });

            path.Polygonize(0.001);

            Assert.True(path.ContainsOnly(CurveType.Segment));
            Assert.True(path.AreCurvesConnected());
            Assert.Equal(new Point3D(-1, -2, 0), path.StartPoint);
            Assert.Equal(new Point3D(1, 0, 0), path.EndPoint);
        }
    }

    public class OrientationTests
    {
        [Fact]
        public void TriangleDrawnOnXY_IsClosedCounterclockwiseAndTurnsClockwiseWhenReversed()
        {
            var triangle = CurveHelper.DrawTriangle(PlanarSurface.XY, new Point3D(1, 1, 0), 4, 3);

            Assert.True(triangle.IsClosed());
            Assert.Equal(new[] { new Point3D(1, 1, 0), new Point3D(5, 1, 0), new Point3D(3, 4, 0) }, triangle.Vertices);
            Assert.Equal(CurveOrientationType.Trigonometric, triangle.GetOrientation(PlanarSurface.XY));

            triangle.Reverse();
            Assert.Equal(CurveOrientationType.Clockwise, triangle.GetOrientation(PlanarSurface.XY));
        }

        [Fact]
        public void TriangleWithoutWidth_IsRefused()
        {
            var e = Assert.Throws<ArgumentOutOfRangeException>(() => CurveHelper.DrawTriangle(PlanarSurface.XY, new Point3D(), 0, 3));
            Assert.Equal("width", e.ParamName);
        }
    }

    public class IntersectionTests
    {
        [Fact]
        public void CrossingLines_MeetInOnePoint_ParallelOnesDoNot()
        {
            var l1 = new Line(new Point3D(0, 0, 0), new Point3D(2, 2, 0));
            var l2 = new Line(new Point3D(0, 2, 0), new Point3D(2, 0, 0));
            var l3 = new Line(new Point3D(0, 1, 0), new Point3D(2, 3, 0));

            Assert.Equal(LineIntersectionType.UniquePoint, CurveHelper.Intersection(l1, l2, out Point3D p));
            Assert.Equal(new Point3D(1, 1, 0), p);
            Assert.Equal(LineIntersectionType.Parallel, CurveHelper.Intersection(l1, l3, out Point3D none));
            Assert.Null(none);
        }

        [Fact]
        public void SkewLines_AreDisjoint()
        {
            var l1 = new Line(new Point3D(0, 0, 0), new Point3D(1, 0, 0));
            var l2 = new Line(new Point3D(0, 0, 1), new Point3D(0, 1, 1));
            Assert.Equal(LineIntersectionType.Disjoint, CurveHelper.Intersection(l1, l2, out Point3D p));
            Assert.Null(p);
        }

        [Fact]
        public void SegmentsWhoseLinesCrossOutsideThem_AreDisjoint()
        {
            var s1 = new Segment(new Point3D(0, 0, 0), new Point3D(1, 0, 0));
            var s2 = new Segment(new Point3D(2, -1, 0), new Point3D(2, 1, 0));
            var s3 = new Segment(new Point3D(0.5, -1, 0), new Point3D(0.5, 1, 0));

            Assert.Equal(SegmentIntersectionType.Disjoint, CurveHelper.Intersection(s1, s2, out Point3D none));
            Assert.Null(none);
            Assert.Equal(SegmentIntersectionType.UniquePoint, CurveHelper.Intersection(s1, s3, out Point3D p));
            Assert.Equal(new Point3D(0.5, 0, 0), p);
        }

        [Fact]
        public void OverlappingCircles_MeetInTwoPoints()
        {
            var c1 = new Circle(new Point3D(0, 0, 0), 5);
            var c2 = new Circle(new Point3D(6, 0, 0), 5);

            var result = CurveHelper.Intersection(c1, c2, out Point3D p1, out Point3D p2);

            Assert.Equal(CircleIntersectionType.TwoPoints, result);
            var points = new[] { p1, p2 }.OrderBy(p => p.Y).ToArray();
            Assert.Equal(new Point3D(3, -4, 0), points[0]);
            Assert.Equal(new Point3D(3, 4, 0), points[1]);
        }

        [Fact]
        public void LineThroughCircle_MeetsItTwice_TangentLineOnce()
        {
            var c = new Circle(new Point3D(0, 0, 0), 5);
            var secant = new Line(new Point3D(-10, 3, 0), new Point3D(10, 3, 0));
            var tangent = new Line(new Point3D(-10, 5, 0), new Point3D(10, 5, 0));

            Assert.Equal(CircleLineIntersectionType.TwoPoints, CurveHelper.Intersection(c, secant, out Point3D p1, out Point3D p2));
            Assert.Equal(new[] { -4.0, 4.0 }, new[] { p1.X, p2.X }.OrderBy(x => x).Select(x => Math.Round(x, 6)));
            Assert.Equal(CircleLineIntersectionType.UniquePoint, CurveHelper.Intersection(c, tangent, out Point3D t1, out Point3D t2));
            Assert.Equal(new Point3D(0, 5, 0), t1);
        }
    }
}

namespace CadGeometryTests
{
    public class SplineTests
    {
        /// <summary>
        /// The rational quadratic quarter circle of radius 1 from (1, 0) to (0, 1): the middle
        /// control point (1, 1) weighs cos 45°.
        /// </summary>
        private static Spline QuarterCircle()
        {
            var points = new List<Point4D>
            {
                new Point4D(1, 0, 0, 1),
                new Point4D(1, 1, 0, Math.Sqrt(2) / 2),
                new Point4D(0, 1, 0, 1),
            };
            return new Spline(2, points, new List<double> { 0, 0, 0, 1, 1, 1 });
        }

        [Fact]
        public void QuarterCircleSpline_HasLengthHalfPi_AndPointAtIsTakenAlongTheLength()
        {
            var spline = QuarterCircle();

            Assert.Equal(Math.PI / 2, spline.Length, 6);

            // A third of the length is 30° round the circle; the knot parameter 1/3 would not be.
            Point3D p = spline.PointAt(1.0 / 3.0);
            Assert.Equal(Math.Cos(Math.PI / 6), p.X, 6);
            Assert.Equal(0.5, p.Y, 6);
            Assert.Equal(0.0, p.Z, 6);
        }

        [Fact]
        public void QuarterCircleSpline_BoundingBox_IsTheUnitSquareCorner()
        {
            BoundingBox box = QuarterCircle().BoundingBox;

            Assert.Equal(new Point3D(0, 0, 0), box.Min);
            Assert.Equal(new Point3D(1, 1, 0), box.Max);
        }
    }
}

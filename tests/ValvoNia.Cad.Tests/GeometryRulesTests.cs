using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class GeometryRulesTests
    {
        // A closed 40 x 20 rectangle, counterclockwise from the origin.
        private static Path2D Rectangle2D()
        {
            return new Path2D(new ICurve2D[]
            {
                new Segment2D(0, 0, 40, 0), new Segment2D(40, 0, 40, 20),
                new Segment2D(40, 20, 0, 20), new Segment2D(0, 20, 0, 0),
            });
        }

        [Fact]
        public void SegmentIntersection_FindsTheCrossing_AndTellsParallelFromDisjoint()
        {
            var s1 = new Segment2D(0, 0, 2, 0);

            Assert.Equal(SegmentIntersectionType.UniquePoint, Segment2D.Intersection(s1, new Segment2D(1, -1, 1, 1), out Point2D p));
            Assert.Equal(1, p.X, 6);
            Assert.Equal(0, p.Y, 6);
            Assert.Equal(SegmentIntersectionType.Parallel, Segment2D.Intersection(s1, new Segment2D(0, 1, 2, 1), out _));
            Assert.Equal(SegmentIntersectionType.Disjoint, Segment2D.Intersection(s1, new Segment2D(5, -1, 5, 1), out _));
            // Nearly touching ends: a T that stops 0.001 short still meets (within 0.5), one 1 short does not.
            Assert.Equal(SegmentIntersectionType.UniquePoint, Segment2D.Intersection(s1, new Segment2D(1, 0.001, 1, 1), out _));
            Assert.Equal(SegmentIntersectionType.Disjoint, Segment2D.Intersection(s1, new Segment2D(1, 1, 1, 2), out _));
        }

        [Fact]
        public void ArcPath_LengthIsRadiusTimesAngle_AndASegmentCrossesTheArcOnce()
        {
            // A slot end: two sides and a half circle of radius 10 about (40, 10).
            var arc = new Arc2D(new Point2D(40, 10), 10, -Math.PI / 2, Math.PI / 2);
            var path = new Path2D(new ICurve2D[] { new Segment2D(0, 0, 40, 0), arc, new Segment2D(40, 20, 0, 20) }, true);

            Assert.Equal(80 + 10 * Math.PI, path.Length, 6);
            Assert.Equal(ArcSegmentIntersectionType.OnePoint, Segment2D.Intersection(new Segment2D(0, 15, 60, 15), arc, out List<Point2D> points));
            Assert.Equal(40 + Math.Sqrt(75), points[0].X, 6);
            Assert.Equal(15, points[0].Y, 6);
        }

        [Fact]
        public void PathPosition_TellsInsideFromOutside_AndOrientationFollowsTheWinding()
        {
            Path2D path = Rectangle2D();

            Assert.Equal(PointPositionType.Inside, Path2D.GetPosition(path, new Point2D(10, 10)));
            Assert.Equal(PointPositionType.Outside, Path2D.GetPosition(path, new Point2D(50, 10)));
            Assert.True(path.IsTrigo());
            path.Orient(false);
            Assert.False(path.IsTrigo());
        }

        [Fact]
        public void Path3D_LengthAndBoundingBox_CoverEveryCurve()
        {
            // A closed triangle that climbs from z = 5 to z = 8. (An arc's box goes through a
            // hidden-string lookup in Path3D.Polygonize, which cannot run here.)
            var path = new Path3D(new List<ICurve3D>
            {
                new Segment3D(0, 0, 5, 40, 0, 5), new Segment3D(40, 0, 5, 40, 20, 8), new Segment3D(40, 20, 8, 0, 0, 5),
            }, false);

            Assert.Equal(40 + Math.Sqrt(20 * 20 + 3 * 3) + Math.Sqrt(40 * 40 + 20 * 20 + 3 * 3), path.Length, 6);
            BoundingBox3D box = path.BoundingBox;
            Assert.Equal(0, box.Min.X, 6);
            Assert.Equal(0, box.Min.Y, 6);
            Assert.Equal(5, box.Min.Z, 6);
            Assert.Equal(40, box.Max.X, 6);
            Assert.Equal(20, box.Max.Y, 6);
            Assert.Equal(8, box.Max.Z, 6);
        }

        [Fact]
        public void Rotation_AboutAFixedPoint_ThenTranslation_MovesThePoint()
        {
            var turn = new Rotation3D(new Vector3D(0, 0, 1), Math.PI / 2, new Point3D(10, 0, 0));
            var move = new Translation3D(new Vector3D(0, 0, 5));

            Point3D p = (move * turn) * new Point3D(20, 0, 0);

            Assert.Equal(10, p.X, 6);
            Assert.Equal(10, p.Y, 6);
            Assert.Equal(5, p.Z, 6);
            Point3D fixedPoint = turn * new Point3D(10, 0, 0);
            Assert.Equal(10, fixedPoint.X, 6);
            Assert.Equal(0, fixedPoint.Y, 6);
        }

        [Fact]
        public void PlaneAndSegment_MeetOnlyWithinTheSegment()
        {
            var plane = new PlanarSurface(new Point3D(0, 0, 5), new Vector3D(0, 0, 1));

            Assert.Equal(PlaneLineIntersectionType.UniquePoint, PlanarSurface.Intersection(plane, new Segment3D(1, 2, 0, 1, 2, 10), out Point3D p));
            Assert.Equal(5, p.Z, 6);
            Assert.Equal(1, p.X, 6);
            Assert.Equal(PlaneLineIntersectionType.Disjoint, PlanarSurface.Intersection(plane, new Segment3D(1, 2, 0, 1, 2, 4), out Point3D none));
            Assert.Null(none);
        }

        [Fact]
        public void PositiveAngle_FoldsDirectionsIntoZeroTo180()
        {
            Assert.Equal(150, Utility.GetPositiveAngleDegree(-30), 9);
            Assert.Equal(10, Utility.GetPositiveAngleDegree(550), 9);
            Assert.Equal(0, Utility.GetPositiveAngleDegree(180), 9);
        }
    }
}

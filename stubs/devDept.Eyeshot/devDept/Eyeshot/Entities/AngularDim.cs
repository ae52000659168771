// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// An angular dimension: the angle between two lines, on the side of their crossing where the quadrant point lies, with
    /// its arc through the dimension line's point. Regen builds five points: 0-1 and 2-3 the extension lines from the
    /// crossing to the ends of the arc (1 the end on the first line, 3 the end on the second) and 4 the text's place (the
    /// middle of the arc). Distance is the angle in degrees; lines that do not cross give no points.
    /// </summary>
    public class AngularDim : Dimension
    {
        public AngularDim(Plane plane, Line firstLine, Line secondLine, Point3D quadrantPoint, Point3D dimLinePosition, double textHeight)
            : base(plane, dimLinePosition, textHeight)
        {
            FirstLine = firstLine;
            SecondLine = secondLine;
            QuadrantPoint = quadrantPoint;
            DimLinePosition = dimLinePosition;
        }

        public Line FirstLine { get; }

        public Line SecondLine { get; }

        public Point3D QuadrantPoint { get; private set; }

        public Point3D DimLinePosition { get; private set; }

        /// <summary>The arc of the dimension, as Regen last built it.</summary>
        public Arc UnderlyingArc { get; private set; }

        public override void Regen(double chordalErr)
        {
            Plane.Project(FirstLine.StartPoint, out double ax, out double ay);
            Plane.Project(FirstLine.EndPoint, out double bx, out double by);
            Plane.Project(SecondLine.StartPoint, out double cx, out double cy);
            Plane.Project(SecondLine.EndPoint, out double dx, out double dy);
            double d1x = bx - ax, d1y = by - ay, d2x = dx - cx, d2y = dy - cy;
            double cross = d1x * d2y - d1y * d2x;
            if (Math.Abs(cross) < 1e-12)
            {
                Vertices = new Point3D[0];
                UnderlyingArc = null;
                Distance = 0.0;
                return;
            }
            // the crossing of the two lines
            double s = ((cx - ax) * d2y - (cy - ay) * d2x) / cross;
            double ox = ax + s * d1x, oy = ay + s * d1y;
            // each line's direction turned towards the quadrant point
            Plane.Project(QuadrantPoint, out double qx, out double qy);
            if (d1x * (qx - ox) + d1y * (qy - oy) < 0.0) { d1x = -d1x; d1y = -d1y; }
            if (d2x * (qx - ox) + d2y * (qy - oy) < 0.0) { d2x = -d2x; d2y = -d2y; }
            double a1 = Math.Atan2(d1y, d1x), a2 = Math.Atan2(d2y, d2x);
            double sweep = a2 - a1;
            while (sweep < 0.0)
                sweep += 2.0 * Math.PI;
            bool fromFirst = sweep <= Math.PI;
            double start = fromFirst ? a1 : a2;
            if (!fromFirst)
                sweep = 2.0 * Math.PI - sweep;
            Plane.Project(DimLinePosition, out double px, out double py);
            double radius = Math.Sqrt((px - ox) * (px - ox) + (py - oy) * (py - oy));
            Point3D center = Plane.PointAt(ox, oy);
            Point3D onFirst = Plane.PointAt(ox + radius * Math.Cos(a1), oy + radius * Math.Sin(a1));
            Point3D onSecond = Plane.PointAt(ox + radius * Math.Cos(a2), oy + radius * Math.Sin(a2));
            double middle = start + sweep / 2.0;
            Vertices = new[]
            {
                center, onFirst, (Point3D)center.Clone(), onSecond, Plane.PointAt(ox + radius * Math.Cos(middle), oy + radius * Math.Sin(middle)),
            };
            UnderlyingArc = new Arc(Plane, center, radius, start, start + sweep);
            Distance = sweep * 180.0 / Math.PI;
        }

        public override void TransformBy(Transformation transformation)
        {
            base.TransformBy(transformation);
            FirstLine.TransformBy(transformation);
            SecondLine.TransformBy(transformation);
            QuadrantPoint = transformation.TransformPoint(QuadrantPoint);
            DimLinePosition = transformation.TransformPoint(DimLinePosition);
            UnderlyingArc?.TransformBy(transformation);
        }
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// A radial dimension: the radius of a circle or an arc, drawn from its centre towards a point. Regen builds six
    /// points: 0-1 the dimension line from the centre to the circle, 2 the arrow's tip (on the circle), 3 and 4 the
    /// corners of the arrow's base and 5 the point of the circle the text is joined to. Distance is the radius.
    /// </summary>
    public class RadialDim : Dimension
    {
        public RadialDim(Circle circle, Point3D point, double textHeight)
            : base(circle.Plane, point, textHeight)
        {
            Circle = circle;
            Point = point;
        }

        /// <summary>The circle or arc measured.</summary>
        public Circle Circle { get; }

        /// <summary>The point the dimension is drawn towards.</summary>
        public Point3D Point { get; private set; }

        public override void Regen(double chordalErr)
        {
            Point3D center = Circle.Center;
            double radius = Circle.Radius;
            Plane.Project(center, out double ox, out double oy);
            Plane.Project(Point, out double px, out double py);
            double dx = px - ox, dy = py - oy, length = System.Math.Sqrt(dx * dx + dy * dy);
            if (length > 0.0) { dx /= length; dy /= length; } else { dx = 1.0; dy = 0.0; }
            double tx = ox + radius * dx, ty = oy + radius * dy, back = ArrowheadSize, half = ArrowheadSize / 3.0;
            Point3D onCircle = Plane.PointAt(tx, ty);
            Vertices = new[]
            {
                Plane.PointAt(ox, oy), onCircle, (Point3D)onCircle.Clone(),
                Plane.PointAt(tx - back * dx - half * dy, ty - back * dy + half * dx),
                Plane.PointAt(tx - back * dx + half * dy, ty - back * dy - half * dx),
                (Point3D)onCircle.Clone(),
            };
            Distance = radius;
        }

        public override void TransformBy(Transformation transformation)
        {
            base.TransformBy(transformation);
            Point = transformation.TransformPoint(Point);
        }
    }
}

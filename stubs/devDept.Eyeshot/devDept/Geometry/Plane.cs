// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>
    /// A plane with its own frame. The axes are made orthonormal: AxisZ = AxisX x AxisY, and AxisY is rebuilt as
    /// AxisZ x AxisX, so a Y axis that is not square to X only chooses the side of the plane.
    /// </summary>
    public class Plane : System.ICloneable
    {
        /// <summary>The world XY plane.</summary>
        public static Plane XY => new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));

        public Plane(Point3D origin, Vector3D axisX, Vector3D axisY)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            var x = new Vector3D(axisX.X, axisX.Y, axisX.Z);
            x.Normalize();
            var z = Vector3D.Cross(x, axisY);
            z.Normalize();
            var y = Vector3D.Cross(z, x);
            AxisX = x;
            AxisY = y;
            AxisZ = z;
        }

        /// <summary>The plane through three points: its origin at the first, its X axis toward the second.</summary>
        public Plane(Point3D p1, Point3D p2, Point3D p3)
            : this(p1, new Vector3D(p1, p2), new Vector3D(p1, p3))
        {
        }

        /// <summary>A plane through origin square to normal; AxisX is taken square to the normal, from the world axis least aligned with it.</summary>
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            var z = new Vector3D(normal.X, normal.Y, normal.Z);
            z.Normalize();
            var w = System.Math.Abs(z.X) < 0.9 ? Vector3D.AxisX : Vector3D.AxisY;
            var y = Vector3D.Cross(z, w);
            y.Normalize();
            var x = Vector3D.Cross(y, z);
            AxisX = x;
            AxisY = y;
            AxisZ = z;
        }

        public Point3D Origin { get; set; }

        /// <summary>The signed distance of a point from the plane, positive on the AxisZ side.</summary>
        public double DistanceTo(Point3D point)
        {
            return (point.X - Origin.X) * AxisZ.X + (point.Y - Origin.Y) * AxisZ.Y + (point.Z - Origin.Z) * AxisZ.Z;
        }

        public Vector3D AxisX { get; private set; }

        public Vector3D AxisY { get; private set; }

        public Vector3D AxisZ { get; private set; }

        /// <summary>Turns the plane over: AxisY and AxisZ change sign, AxisX stays.</summary>
        public void Flip()
        {
            AxisY = new Vector3D(-AxisY.X, -AxisY.Y, -AxisY.Z);
            AxisZ = new Vector3D(-AxisZ.X, -AxisZ.Y, -AxisZ.Z);
        }

        /// <summary>The point at the plane coordinates (u, v).</summary>
        internal Point3D PointAt(double u, double v)
        {
            return new Point3D(
                Origin.X + u * AxisX.X + v * AxisY.X,
                Origin.Y + u * AxisX.Y + v * AxisY.Y,
                Origin.Z + u * AxisX.Z + v * AxisY.Z);
        }

        /// <summary>The plane coordinates (u, v) of a point's projection on the plane.</summary>
        internal void Project(Point3D point, out double u, out double v)
        {
            var d = new Vector3D(point.X - Origin.X, point.Y - Origin.Y, point.Z - Origin.Z);
            u = Vector3D.Dot(d, AxisX);
            v = Vector3D.Dot(d, AxisY);
        }

        /// <summary>The plane equation a x + b y + c z + d = 0 (the normal and the signed offset), as UpdateEquation last set it.</summary>
        public double[] Equation { get; private set; }

        /// <summary>Recomputes Equation from the origin and the normal.</summary>
        public void UpdateEquation()
        {
            Equation = new[] { AxisZ.X, AxisZ.Y, AxisZ.Z, -(AxisZ.X * Origin.X + AxisZ.Y * Origin.Y + AxisZ.Z * Origin.Z) };
        }

        /// <summary>The plane coordinates of a point's projection on the plane.</summary>
        public Point2D Project(Point3D point)
        {
            Project(point, out double u, out double v);
            return new Point2D(u, v);
        }

        public void Translate(Vector3D delta)
        {
            Origin = new Point3D(Origin.X + delta.X, Origin.Y + delta.Y, Origin.Z + delta.Z);
            UpdateEquation();
        }

        public void Translate(double dx, double dy, double dz)
        {
            Translate(new Vector3D(dx, dy, dz));
        }

        public void TransformBy(Transformation transformation)
        {
            Point3D origin = transformation.TransformPoint(Origin);
            var plane = new Plane(origin, transformation.TransformVector(AxisX), transformation.TransformVector(AxisY));
            Origin = plane.Origin;
            AxisX = plane.AxisX;
            AxisY = plane.AxisY;
            AxisZ = plane.AxisZ;
            UpdateEquation();
        }

        public object Clone()
        {
            return Copy();
        }

        internal Plane Copy()
        {
            var copy = new Plane(Origin, AxisX, AxisY);
            copy.AxisZ = new Vector3D(AxisZ.X, AxisZ.Y, AxisZ.Z);
            copy.AxisY = Vector3D.Cross(copy.AxisZ, copy.AxisX);
            return copy;
        }
    }
}

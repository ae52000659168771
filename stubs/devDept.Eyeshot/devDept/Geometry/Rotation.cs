// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>A turn by an angle in radians about an axis (through the origin or a given point), right-handed.</summary>
    public class Rotation : Transformation
    {
        public Rotation(double angleInRadians, Vector3D axis)
            : this(angleInRadians, axis, new Point3D(0, 0, 0))
        {
        }

        public Rotation(double angleInRadians, Vector3D axis, Point3D center)
        {
            Vector3D u = (Vector3D)axis.Clone();
            u.Normalize();
            double c = Math.Cos(angleInRadians), s = Math.Sin(angleInRadians), t = 1.0 - c;
            Matrix[0, 0] = t * u.X * u.X + c;       Matrix[0, 1] = t * u.X * u.Y - s * u.Z; Matrix[0, 2] = t * u.X * u.Z + s * u.Y;
            Matrix[1, 0] = t * u.X * u.Y + s * u.Z; Matrix[1, 1] = t * u.Y * u.Y + c;       Matrix[1, 2] = t * u.Y * u.Z - s * u.X;
            Matrix[2, 0] = t * u.X * u.Z - s * u.Y; Matrix[2, 1] = t * u.Y * u.Z + s * u.X; Matrix[2, 2] = t * u.Z * u.Z + c;
            // keep the center fixed: p' = R (p - c) + c
            Point3D moved = TransformPoint(center);
            Matrix[0, 3] = center.X - moved.X;
            Matrix[1, 3] = center.Y - moved.Y;
            Matrix[2, 3] = center.Z - moved.Z;
        }
    }
}

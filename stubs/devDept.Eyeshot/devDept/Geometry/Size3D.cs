// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>The extent of a box along X, Y and Z.</summary>
    public class Size3D
    {
        public Size3D()
        {
        }

        public Size3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Vector3D AsVector => new Vector3D(X, Y, Z);

        /// <summary>Callers keep an entity's BoxSize (a Vector3D in the stand-in) as a Size3D.</summary>
        public static implicit operator Size3D(Vector3D v)
        {
            return v == null ? null : new Size3D(v.X, v.Y, v.Z);
        }

        /// <summary>The largest of the three extents.</summary>
        public double Max => Math.Max(X, Math.Max(Y, Z));

        /// <summary>The length of the box diagonal.</summary>
        public double Diagonal => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>The size of the box between two corners.</summary>
        public Size3D(Point3D min, Point3D max)
            : this(max.X - min.X, max.Y - min.Y, max.Z - min.Z)
        {
        }
    }
}

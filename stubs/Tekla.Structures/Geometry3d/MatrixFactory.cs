// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    public static class MatrixFactory
    {
        /// <summary>From the local coordinates of the system to global ones.</summary>
        public static Matrix FromCoordinateSystem(CoordinateSystem CoordSys)
        {
            Vector x = CoordSys.AxisX.GetNormal();
            Vector z = x.Cross(CoordSys.AxisY).GetNormal();
            Vector y = z.Cross(x);
            Matrix m = new Matrix();
            Vector[] axes = { x, y, z };
            for (int i = 0; i < 3; i++)
            {
                m[i, 0] = axes[i].X;
                m[i, 1] = axes[i].Y;
                m[i, 2] = axes[i].Z;
            }
            m[3, 0] = CoordSys.Origin.X;
            m[3, 1] = CoordSys.Origin.Y;
            m[3, 2] = CoordSys.Origin.Z;
            return m;
        }

        /// <summary>From global coordinates to the local ones of the system.</summary>
        public static Matrix ToCoordinateSystem(CoordinateSystem CoordSys)
        {
            return FromCoordinateSystem(CoordSys).GetTranspose();
        }

        /// <summary>From the local coordinates of the first system to the local ones of the second.</summary>
        public static Matrix ByCoordinateSystems(CoordinateSystem CoordSys1, CoordinateSystem CoordSys2)
        {
            return ToCoordinateSystem(CoordSys2) * FromCoordinateSystem(CoordSys1);
        }

        /// <summary>A rotation by Angle (radians) about Axis through the origin.</summary>
        public static Matrix Rotate(double Angle, Vector Axis)
        {
            Vector u = Axis.GetNormal();
            double c = Math.Cos(Angle), s = Math.Sin(Angle), t = 1 - c;
            Matrix m = new Matrix();
            // Row i is the image of the i-th unit axis.
            m[0, 0] = t * u.X * u.X + c; m[0, 1] = t * u.X * u.Y + s * u.Z; m[0, 2] = t * u.X * u.Z - s * u.Y;
            m[1, 0] = t * u.X * u.Y - s * u.Z; m[1, 1] = t * u.Y * u.Y + c; m[1, 2] = t * u.Y * u.Z + s * u.X;
            m[2, 0] = t * u.X * u.Z + s * u.Y; m[2, 1] = t * u.Y * u.Z - s * u.X; m[2, 2] = t * u.Z * u.Z + c;
            return m;
        }
    }
}

// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>
    /// A 4x4 affine transformation in row-major form: a point (x, y, z, 1) is mapped to Matrix times it, so the
    /// translation stands in the last column.
    /// </summary>
    public partial class Transformation : ICloneable
    {
        /// <summary>The identity.</summary>
        public Transformation()
            : this(1.0)
        {
        }

        /// <summary>A uniform scaling about the origin (1 gives the identity).</summary>
        public Transformation(double scaleFactor)
        {
            Matrix = new double[4, 4];
            Matrix[0, 0] = Matrix[1, 1] = Matrix[2, 2] = scaleFactor;
            Matrix[3, 3] = 1.0;
        }

        /// <summary>From a 4x4 matrix.</summary>
        public Transformation(double[,] matrix)
        {
            if (matrix.GetLength(0) != 4 || matrix.GetLength(1) != 4)
                throw new ArgumentException("A transformation needs a 4x4 matrix.", nameof(matrix));
            Matrix = (double[,])matrix.Clone();
        }

        /// <summary>From the 16 values of a 4x4 matrix, row by row.</summary>
        public Transformation(double[] matrix)
        {
            if (matrix.Length != 16)
                throw new ArgumentException("A transformation needs 16 values.", nameof(matrix));
            Matrix = new double[4, 4];
            for (int i = 0; i < 16; i++)
                Matrix[i / 4, i % 4] = matrix[i];
        }

        /// <summary>The frame change that takes the world axes to the given origin and axes.</summary>
        public Transformation(Point3D origin, Vector3D axisX, Vector3D axisY, Vector3D axisZ)
            : this(1.0)
        {
            Matrix[0, 0] = axisX.X; Matrix[0, 1] = axisY.X; Matrix[0, 2] = axisZ.X; Matrix[0, 3] = origin.X;
            Matrix[1, 0] = axisX.Y; Matrix[1, 1] = axisY.Y; Matrix[1, 2] = axisZ.Y; Matrix[1, 3] = origin.Y;
            Matrix[2, 0] = axisX.Z; Matrix[2, 1] = axisY.Z; Matrix[2, 2] = axisZ.Z; Matrix[2, 3] = origin.Z;
        }

        public double[,] Matrix { get; protected set; }

        public double ScaleFactorX => new Vector3D(Matrix[0, 0], Matrix[1, 0], Matrix[2, 0]).Length;

        public double ScaleFactorY => new Vector3D(Matrix[0, 1], Matrix[1, 1], Matrix[2, 1]).Length;

        public double ScaleFactorZ => new Vector3D(Matrix[0, 2], Matrix[1, 2], Matrix[2, 2]).Length;

        /// <summary>True when an axis is stretched or shrunk.</summary>
        public bool IsScaled(double tolerance = 1e-12)
        {
            return Math.Abs(ScaleFactorX - 1.0) > tolerance || Math.Abs(ScaleFactorY - 1.0) > tolerance || Math.Abs(ScaleFactorZ - 1.0) > tolerance;
        }

        public Point3D TransformPoint(Point3D p)
        {
            double x = Matrix[0, 0] * p.X + Matrix[0, 1] * p.Y + Matrix[0, 2] * p.Z + Matrix[0, 3];
            double y = Matrix[1, 0] * p.X + Matrix[1, 1] * p.Y + Matrix[1, 2] * p.Z + Matrix[1, 3];
            double z = Matrix[2, 0] * p.X + Matrix[2, 1] * p.Y + Matrix[2, 2] * p.Z + Matrix[2, 3];
            double w = Matrix[3, 0] * p.X + Matrix[3, 1] * p.Y + Matrix[3, 2] * p.Z + Matrix[3, 3];
            return w != 0.0 && w != 1.0 ? new Point3D(x / w, y / w, z / w) : new Point3D(x, y, z);
        }

        public Vector3D TransformVector(Vector3D v)
        {
            return new Vector3D(
                Matrix[0, 0] * v.X + Matrix[0, 1] * v.Y + Matrix[0, 2] * v.Z,
                Matrix[1, 0] * v.X + Matrix[1, 1] * v.Y + Matrix[1, 2] * v.Z,
                Matrix[2, 0] * v.X + Matrix[2, 1] * v.Y + Matrix[2, 2] * v.Z);
        }

        /// <summary>Replaces the matrix by its inverse (Gauss-Jordan with partial pivoting); a singular matrix throws.</summary>
        public void Invert()
        {
            double[,] a = (double[,])Matrix.Clone();
            double[,] inv = new Transformation(1.0).Matrix;
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                        pivot = r;
                if (Math.Abs(a[pivot, c]) < 1e-300)
                    throw new InvalidOperationException("The transformation cannot be inverted.");
                for (int k = 0; k < 4; k++)
                {
                    double t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t;
                    t = inv[c, k]; inv[c, k] = inv[pivot, k]; inv[pivot, k] = t;
                }
                double d = a[c, c];
                for (int k = 0; k < 4; k++)
                {
                    a[c, k] /= d;
                    inv[c, k] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c)
                        continue;
                    double f = a[r, c];
                    for (int k = 0; k < 4; k++)
                    {
                        a[r, k] -= f * a[c, k];
                        inv[r, k] -= f * inv[c, k];
                    }
                }
            }
            Matrix = inv;
        }

        /// <summary>Sets the frame change that maps coordinates given in the frame (axisX, axisY, axisZ) to world coordinates.</summary>
        public void ChangeBasis(Vector3D axisX, Vector3D axisY, Vector3D axisZ)
        {
            Matrix = new Transformation(new Point3D(0, 0, 0), axisX, axisY, axisZ).Matrix;
        }

        /// <summary>Sets the frame change that takes coordinates on the first plane to the same coordinates on the second one.</summary>
        public void ChangeBasis(Plane from, Plane to)
        {
            var toWorld = new Transformation(to.Origin, to.AxisX, to.AxisY, to.AxisZ);
            var fromWorld = new Transformation(from.Origin, from.AxisX, from.AxisY, from.AxisZ);
            fromWorld.Invert();
            Matrix = (toWorld * fromWorld).Matrix;
        }

        public virtual object Clone()
        {
            return new Transformation(Matrix);
        }

        /// <summary>The composition: first b, then a.</summary>
        public static Transformation operator *(Transformation a, Transformation b)
        {
            double[,] m = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        m[i, j] += a.Matrix[i, k] * b.Matrix[k, j];
            return new Transformation(m);
        }

        public static Point3D operator *(Transformation t, Point3D p) => t.TransformPoint(p);

        public static Vector3D operator *(Transformation t, Vector3D v) => t.TransformVector(v);
    }
}

// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    /// <summary>
    /// A 4x3 transformation: rows 0..2 are the images of the X, Y and Z axes, row 3 the translation;
    /// a point p maps to p.X * row0 + p.Y * row1 + p.Z * row2 + row3.
    /// </summary>
    [Serializable]
    public class Matrix
    {
        private readonly double[,] m = new double[4, 3];

        /// <summary>The identity.</summary>
        public Matrix() { m[0, 0] = m[1, 1] = m[2, 2] = 1; }

        public Matrix(Matrix m) { Array.Copy(m.m, this.m, 12); }

        public double this[int row, int column] { get { return m[row, column]; } set { m[row, column] = value; } }

        public Point Transform(Point p)
        {
            return new Point(
                p.X * m[0, 0] + p.Y * m[1, 0] + p.Z * m[2, 0] + m[3, 0],
                p.X * m[0, 1] + p.Y * m[1, 1] + p.Z * m[2, 1] + m[3, 1],
                p.X * m[0, 2] + p.Y * m[1, 2] + p.Z * m[2, 2] + m[3, 2]);
        }

        /// <summary>Turns a direction: the rotation part only.</summary>
        internal Vector TransformDirection(Point v)
        {
            return new Vector(
                v.X * m[0, 0] + v.Y * m[1, 0] + v.Z * m[2, 0],
                v.X * m[0, 1] + v.Y * m[1, 1] + v.Z * m[2, 1],
                v.X * m[0, 2] + v.Y * m[1, 2] + v.Z * m[2, 2]);
        }

        /// <summary>Transposes the 3x3 rotation part and turns the translation with it, which inverts an orthonormal transformation.</summary>
        public void Transpose()
        {
            double[,] r = new double[4, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i, j] = m[j, i];
            for (int j = 0; j < 3; j++)
                r[3, j] = -(m[3, 0] * r[0, j] + m[3, 1] * r[1, j] + m[3, 2] * r[2, j]);
            Array.Copy(r, m, 12);
        }

        public Matrix GetTranspose()
        {
            Matrix r = new Matrix(this);
            r.Transpose();
            return r;
        }

        /// <summary>The transformation that applies B first, then A.</summary>
        public static Matrix operator *(Matrix A, Matrix B)
        {
            Matrix r = new Matrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 3; j++)
                {
                    double s = i == 3 ? A.m[3, j] : 0;
                    for (int k = 0; k < 3; k++)
                        s += B.m[i, k] * A.m[k, j];
                    r.m[i, j] = s;
                }
            return r;
        }

        public static Point operator *(Matrix A, Point p) { return A.Transform(p); }

        public override string ToString()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0; i < 4; i++)
                text.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} {2:0.000}", m[i, 0], m[i, 1], m[i, 2]));
            return text.ToString();
        }
    }
}

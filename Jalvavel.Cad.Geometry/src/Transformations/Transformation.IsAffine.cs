// Written to fill the members of the transformations that the project calls and these pieces had lost.
using System;
using Jalvavel.Cad.Geometry.Array;

namespace Jalvavel.Cad.Geometry.Transformations
{
    public partial class Transformation
    {
        /// <summary>
        /// True when the bottom row is (0, 0, 0, 1).
        /// </summary>
        protected bool IsAffine(double precision = 1e-6)
        {
            return Math.Abs(matrix[3, 0]) < precision && Math.Abs(matrix[3, 1]) < precision
                && Math.Abs(matrix[3, 2]) < precision && Math.Abs(matrix[3, 3] - 1.0) < precision;
        }

        /// <summary>
        /// True when the 3x3 linear block is the identity.
        /// </summary>
        protected bool IsLinearIdentity(double precision = 1e-6)
        {
            return matrix.SubMatrix(3, 3).Equals(Matrix.Identity(3), precision);
        }

        /// <summary>
        /// True when the translation column is zero.
        /// </summary>
        protected bool HasNoTranslation(double precision = 1e-6)
        {
            return Math.Abs(matrix[0, 3]) < precision && Math.Abs(matrix[1, 3]) < precision && Math.Abs(matrix[2, 3]) < precision;
        }

        /// <summary>
        /// The 3x3 linear block times its transpose.
        /// </summary>
        protected Matrix LinearGram()
        {
            var r = new Matrix(3, 3);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    double s = 0.0;
                    for (int k = 0; k < 3; k++)
                        s += matrix[i, k] * matrix[j, k];
                    r[i, j] = s;
                }
            return r;
        }

        /// <summary>
        /// The determinant of the 3x3 linear block.
        /// </summary>
        protected double LinearDeterminant()
        {
            return matrix[0, 0] * (matrix[1, 1] * matrix[2, 2] - matrix[1, 2] * matrix[2, 1])
                 - matrix[0, 1] * (matrix[1, 0] * matrix[2, 2] - matrix[1, 2] * matrix[2, 0])
                 + matrix[0, 2] * (matrix[1, 0] * matrix[2, 1] - matrix[1, 1] * matrix[2, 0]);
        }

        /// <summary>
        /// Applies the transformation to the homogeneous point (x, y, z, w).
        /// </summary>
        internal double[] Apply(double x, double y, double z, double w)
        {
            var r = new double[4];
            for (int i = 0; i < 4; i++)
                r[i] = matrix[i, 0] * x + matrix[i, 1] * y + matrix[i, 2] * z + matrix[i, 3] * w;
            return r;
        }
    }

    public partial class Translation
    {
        /// <summary>
        /// A translation leaves the linear block as the identity.
        /// </summary>
        public bool IsTranslation()
        {
            return IsAffine() && IsLinearIdentity();
        }
    }

    public partial class Rotation
    {
        /// <summary>
        /// Rotation by angle (radians) about the axis through the origin, counterclockwise seen
        /// from the axis' tip.
        /// </summary>
        public Rotation(Vector3D axis, double angle)
        {
            var a = (Vector3D)axis.Clone();
            a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = a.X, y = a.Y, z = a.Z;
            matrix.CopyFrom(new Matrix(new double[,]
            {
                { t * x * x + c,     t * x * y - s * z, t * x * z + s * y },
                { t * x * y + s * z, t * y * y + c,     t * y * z - s * x },
                { t * x * z - s * y, t * y * z + s * x, t * z * z + c },
            }), 0, 0);
        }

        /// <summary>
        /// Rotation by angle (radians) about the axis through the given point.
        /// </summary>
        public Rotation(Vector3D axis, double angle, Point3D center)
            : this(axis, angle)
        {
            // p' = R (p - c) + c, so the translation column is c - R c.
            matrix[0, 3] = center.X - (matrix[0, 0] * center.X + matrix[0, 1] * center.Y + matrix[0, 2] * center.Z);
            matrix[1, 3] = center.Y - (matrix[1, 0] * center.X + matrix[1, 1] * center.Y + matrix[1, 2] * center.Z);
            matrix[2, 3] = center.Z - (matrix[2, 0] * center.X + matrix[2, 1] * center.Y + matrix[2, 2] * center.Z);
        }

        /// <summary>
        /// A rotation has an orthonormal linear block with determinant +1.
        /// </summary>
        public bool IsRotation()
        {
            return IsAffine() && LinearGram().Equals(Matrix.Identity(3), 1e-6) && Math.Abs(LinearDeterminant() - 1.0) < 1e-6;
        }

        /// <summary>
        /// The unit quaternion of the linear block.
        /// </summary>
        public Quaternion GetQuaternion()
        {
            double m00 = matrix[0, 0], m11 = matrix[1, 1], m22 = matrix[2, 2];
            double trace = m00 + m11 + m22;
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2;
                return new Quaternion(0.25 * s, (matrix[2, 1] - matrix[1, 2]) / s, (matrix[0, 2] - matrix[2, 0]) / s, (matrix[1, 0] - matrix[0, 1]) / s);
            }
            if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
                return new Quaternion((matrix[2, 1] - matrix[1, 2]) / s, 0.25 * s, (matrix[0, 1] + matrix[1, 0]) / s, (matrix[0, 2] + matrix[2, 0]) / s);
            }
            if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
                return new Quaternion((matrix[0, 2] - matrix[2, 0]) / s, (matrix[0, 1] + matrix[1, 0]) / s, 0.25 * s, (matrix[1, 2] + matrix[2, 1]) / s);
            }
            double s2 = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
            return new Quaternion((matrix[1, 0] - matrix[0, 1]) / s2, (matrix[0, 2] + matrix[2, 0]) / s2, (matrix[1, 2] + matrix[2, 1]) / s2, 0.25 * s2);
        }
    }

    public partial class Scale
    {
        /// <summary>
        /// Uniform scale by factor about the fixed point.
        /// </summary>
        public Scale(double factor, Point3D fixedPoint)
        {
            matrix[0, 0] = factor;
            matrix[1, 1] = factor;
            matrix[2, 2] = factor;
            // p' = f (p - c) + c, so the translation column is (1 - f) c.
            matrix[0, 3] = (1 - factor) * fixedPoint.X;
            matrix[1, 3] = (1 - factor) * fixedPoint.Y;
            matrix[2, 3] = (1 - factor) * fixedPoint.Z;
        }

        /// <summary>
        /// A scale has a diagonal linear block with positive entries.
        /// </summary>
        public bool IsScale()
        {
            if (!IsAffine())
                return false;
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    if (i != j && Math.Abs(matrix[i, j]) > 1e-6)
                        return false;
            return matrix[0, 0] > 0 && matrix[1, 1] > 0 && matrix[2, 2] > 0;
        }
    }

    public partial class Mirror
    {
        /// <summary>
        /// A mirror has an orthonormal linear block with determinant -1.
        /// </summary>
        public bool IsMirror()
        {
            return IsAffine() && LinearGram().Equals(Matrix.Identity(3), 1e-6) && Math.Abs(LinearDeterminant() + 1.0) < 1e-6;
        }
    }
}

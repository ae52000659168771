// Written to fill the column-vector type that the geometry files call (ValvoNia.Cad.Geometry.Array.Vector); no part held it.
using System;
using System.Linq;

namespace ValvoNia.Cad.Geometry.Array
{
    /// <summary>
    /// A column vector of doubles, used with Matrix for homogeneous transforms.
    /// </summary>
    [Serializable]
    public class Vector : ICloneable, IEquatable<Vector>
    {
        private double[] ev;

        public Vector() : this(0)
        {
        }

        public Vector(int rows)
        {
            ev = new double[rows];
        }

        public Vector(double[] array)
        {
            ev = (double[])array.Clone();
        }

        public Vector(Vector v) : this(v.ev)
        {
        }

        public double[] Values
        {
            get { return ev; }
            set { ev = value; }
        }

        public int Rows { get { return ev.Length; } }

        public double this[int row]
        {
            get { return ev[row]; }
            set { ev[row] = value; }
        }

        public double[] ToArray()
        {
            return (double[])ev.Clone();
        }

        /// <summary>
        /// The vector as a one-column matrix.
        /// </summary>
        public static Matrix ToMatrix(double[] vector)
        {
            var m = new Matrix(vector.Length, 1);
            for (int i = 0; i < vector.Length; i++)
                m[i, 0] = vector[i];
            return m;
        }

        public static Matrix ToMatrix(Vector vector)
        {
            return ToMatrix(vector.ev);
        }

        public static bool operator ==(Vector left, Vector right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return ReferenceEquals(left, right);
            return left.Equals(right);
        }

        public static bool operator !=(Vector left, Vector right)
        {
            return !(left == right);
        }

        public bool Equals(Vector other, double precision)
        {
            if (ReferenceEquals(other, null) || other.Rows != Rows)
                return false;
            for (int i = 0; i < Rows; i++)
                if (Math.Abs(ev[i] - other.ev[i]) > precision)
                    return false;
            return true;
        }

        public bool Equals(Vector other)
        {
            return Equals(other, 1e-6);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector && Equals((Vector)obj);
        }

        public override int GetHashCode()
        {
            // Equality is within a tolerance, so only the number of rows, which must match, is hashed.
            return Rows;
        }

        public override string ToString()
        {
            return string.Join("; ", ev.Select(e => e.ToString("F4")));
        }

        public object Clone()
        {
            return new Vector(this);
        }
    }
}

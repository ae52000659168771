// Written to fill the matrix type that the geometry files call (ValvoNia.Cad.Geometry.Array.Matrix); no part held it.
using System;
using System.Text;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Array
{
    /// <summary>
    /// A rectangular matrix of doubles; the transformations keep their homogeneous matrix in it.
    /// </summary>
    [Serializable]
    public partial class Matrix : ICloneable, IEquatable<Matrix>
    {
        private double[,] values;

        public Matrix() : this(0, 0)
        {
        }

        public Matrix(int rows, int cols)
        {
            values = new double[rows, cols];
        }

        public Matrix(double[,] values)
        {
            if (values == null)
                throw new MatrixNullException();
            this.values = (double[,])values.Clone();
        }

        public Matrix(Matrix m) : this(m.values)
        {
        }

        [XmlIgnore]
        public double[,] Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>A copy of the values as a two-dimensional array.</summary>
        public double[,] ToArray()
        {
            return (double[,])values.Clone();
        }

        /// <summary>
        /// The rows of the matrix, the form in which it is written to XML.
        /// </summary>
        [XmlArray("Rows"), XmlArrayItem("Row")]
        public double[][] RowArrays
        {
            get
            {
                var r = new double[Rows][];
                for (int i = 0; i < Rows; i++)
                {
                    r[i] = new double[Cols];
                    for (int j = 0; j < Cols; j++)
                        r[i][j] = values[i, j];
                }
                return r;
            }
            set
            {
                int rows = value == null ? 0 : value.Length;
                int cols = rows == 0 ? 0 : value[0].Length;
                values = new double[rows, cols];
                for (int i = 0; i < rows; i++)
                    for (int j = 0; j < cols; j++)
                        values[i, j] = value[i][j];
            }
        }

        [XmlIgnore]
        public int Rows { get { return values.GetLength(0); } }

        [XmlIgnore]
        public int Cols { get { return values.GetLength(1); } }

        public double this[int row, int col]
        {
            get { return values[row, col]; }
            set { values[row, col] = value; }
        }

        public static Matrix Identity(int n)
        {
            var m = new Matrix(n, n);
            for (int i = 0; i < n; i++)
                m[i, i] = 1.0;
            return m;
        }

        public static void GetDimension(Matrix m, out int rows, out int cols)
        {
            rows = m.Rows;
            cols = m.Cols;
        }

        /// <summary>
        /// Returns a new matrix with the upper-left rows x cols block.
        /// </summary>
        public Matrix SubMatrix(int rows, int cols)
        {
            return SubMatrix(0, 0, rows, cols);
        }

        /// <summary>
        /// Returns a new matrix with the block of rows x cols that starts at (row, col).
        /// </summary>
        public Matrix SubMatrix(int row, int col, int rows, int cols)
        {
            if (row < 0 || col < 0 || rows < 0 || cols < 0 || row + rows > Rows || col + cols > Cols)
                throw new MatrixDimensionException();
            var m = new Matrix(rows, cols);
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    m[i, j] = values[row + i, col + j];
            return m;
        }

        /// <summary>
        /// Writes the whole of m into this matrix with its upper-left element at (row, col).
        /// </summary>
        public void CopyFrom(Matrix m, int row, int col)
        {
            if (row < 0 || col < 0 || row + m.Rows > Rows || col + m.Cols > Cols)
                throw new MatrixDimensionException();
            for (int i = 0; i < m.Rows; i++)
                for (int j = 0; j < m.Cols; j++)
                    values[row + i, col + j] = m[i, j];
        }

        /// <summary>
        /// Writes the whole of m into this matrix from its upper-left element.
        /// </summary>
        public void CopyFrom(Matrix m)
        {
            CopyFrom(m, 0, 0);
        }

        /// <summary>
        /// The column col as a vector.
        /// </summary>
        public Vector VectorColumn(int col)
        {
            var v = new Vector(Rows);
            for (int i = 0; i < Rows; i++)
                v[i] = values[i, col];
            return v;
        }

        /// <summary>
        /// A one-column or one-row matrix as an array (a one-column matrix by its column, otherwise by its first row).
        /// </summary>
        public static double[] ToVectorArray(Matrix m)
        {
            double[] r;
            if (m.Cols == 1)
            {
                r = new double[m.Rows];
                for (int i = 0; i < m.Rows; i++)
                    r[i] = m[i, 0];
            }
            else
            {
                r = new double[m.Cols];
                for (int j = 0; j < m.Cols; j++)
                    r[j] = m[0, j];
            }
            return r;
        }

        public static Vector ToVector(Matrix m)
        {
            return new Vector(ToVectorArray(m));
        }

        public static Matrix Multiply(Matrix a, Matrix b)
        {
            if (a == null || b == null)
                throw new MatrixNullException();
            return a * b;
        }

        /// <summary>
        /// This matrix times b.
        /// </summary>
        public Matrix Multiply(Matrix b)
        {
            return Multiply(this, b);
        }

        /// <summary>
        /// Matrix times column vector.
        /// </summary>
        public static Vector operator *(Matrix m, Vector v)
        {
            if (m.Cols != v.Rows)
                throw new MatrixDimensionException();
            var r = new Vector(m.Rows);
            for (int i = 0; i < m.Rows; i++)
            {
                double s = 0.0;
                for (int k = 0; k < m.Cols; k++)
                    s += m[i, k] * v[k];
                r[i] = s;
            }
            return r;
        }

        public static Matrix operator +(Matrix a, Matrix b)
        {
            if (a.Rows != b.Rows || a.Cols != b.Cols)
                throw new MatrixDimensionException();
            var m = new Matrix(a.Rows, a.Cols);
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < a.Cols; j++)
                    m[i, j] = a[i, j] + b[i, j];
            return m;
        }

        public static Matrix operator -(Matrix a, Matrix b)
        {
            if (a.Rows != b.Rows || a.Cols != b.Cols)
                throw new MatrixDimensionException();
            var m = new Matrix(a.Rows, a.Cols);
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < a.Cols; j++)
                    m[i, j] = a[i, j] - b[i, j];
            return m;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.Cols != b.Rows)
                throw new MatrixDimensionException();
            var m = new Matrix(a.Rows, b.Cols);
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < b.Cols; j++)
                {
                    double s = 0.0;
                    for (int k = 0; k < a.Cols; k++)
                        s += a[i, k] * b[k, j];
                    m[i, j] = s;
                }
            return m;
        }

        public static bool operator ==(Matrix left, Matrix right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return ReferenceEquals(left, right);
            return left.Equals(right);
        }

        public static bool operator !=(Matrix left, Matrix right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The determinant by Gaussian elimination with partial pivoting; false when the matrix is not square.
        /// </summary>
        public bool Determinant(out double determinant)
        {
            determinant = 0.0;
            if (Rows != Cols)
                return false;
            int n = Rows;
            var a = (double[,])values.Clone();
            double det = 1.0;
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
                        p = r;
                if (a[p, c] == 0.0)
                    return true;
                if (p != c)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double t = a[p, j]; a[p, j] = a[c, j]; a[c, j] = t;
                    }
                    det = -det;
                }
                det *= a[c, c];
                for (int r = c + 1; r < n; r++)
                {
                    double f = a[r, c] / a[c, c];
                    for (int j = c; j < n; j++)
                        a[r, j] -= f * a[c, j];
                }
            }
            determinant = det;
            return true;
        }

        /// <summary>
        /// Inverse by Gauss-Jordan elimination with partial pivoting. False, with inverse null, when the
        /// matrix is not square or is singular.
        /// </summary>
        public bool Inverse(out Matrix inverse)
        {
            inverse = null;
            if (Rows != Cols)
                return false;
            int n = Rows;
            var a = (double[,])values.Clone();
            var inv = Identity(n).values;
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
                        p = r;
                if (Math.Abs(a[p, c]) < 1e-12)
                    return false;
                if (p != c)
                    for (int j = 0; j < n; j++)
                    {
                        double t = a[p, j]; a[p, j] = a[c, j]; a[c, j] = t;
                        t = inv[p, j]; inv[p, j] = inv[c, j]; inv[c, j] = t;
                    }
                double d = a[c, c];
                for (int j = 0; j < n; j++)
                {
                    a[c, j] /= d;
                    inv[c, j] /= d;
                }
                for (int r = 0; r < n; r++)
                {
                    if (r == c || a[r, c] == 0.0)
                        continue;
                    double f = a[r, c];
                    for (int j = 0; j < n; j++)
                    {
                        a[r, j] -= f * a[c, j];
                        inv[r, j] -= f * inv[c, j];
                    }
                }
            }
            inverse = new Matrix(inv);
            return true;
        }

        public bool Equals(Matrix other, double precision)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (Rows != other.Rows || Cols != other.Cols)
                return false;
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Cols; j++)
                    if (Math.Abs(values[i, j] - other[i, j]) > precision)
                        return false;
            return true;
        }

        public bool Equals(Matrix other)
        {
            return Equals(other, 1e-6);
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix && Equals((Matrix)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < Cols; j++)
                {
                    if (j > 0) sb.Append(' ');
                    sb.Append(values[i, j].ToString("F4"));
                }
                if (i < Rows - 1) sb.AppendLine();
            }
            return sb.ToString();
        }

        public object Clone()
        {
            return new Matrix(this);
        }

        /// <summary>Rounds every value in place to the given number of decimals.</summary>
        public void Round(int decimals)
        {
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Cols; j++)
                    values[i, j] = System.Math.Round(values[i, j], decimals);
        }

        /// <summary>A copy with every value rounded to the given number of decimals; this matrix is left as it is (082's
        /// CamProjectImportManager.SetProjectKeyDwg compares the key items' matrices rounded this way).</summary>
        public Matrix GetRoundedMatrix(int decimals)
        {
            Matrix m = new Matrix(this);
            m.Round(decimals);
            return m;
        }
    }
}

using System;
using System.Text;
using Jalvavel.Cad.Geometry.Exceptions;

namespace Jalvavel.Cad.Geometry.Array;

/// <summary>
/// A rectangular matrix of doubles; the transformations keep their 4x4 homogeneous matrix in it.
/// </summary>
public partial class Matrix : ICloneable, IEquatable<Matrix>
{
    private double[,] values;

    public Matrix(int rows, int cols)
    {
        values = new double[rows, cols];
    }

    public Matrix(double[,] values)
    {
        if (values is null)
            throw new MatrixNullException();
        this.values = (double[,])values.Clone();
    }

    public Matrix(Matrix m) : this(m.Values)
    {
    }

    public double[,] Values
    {
        get { return values; }
        set { values = value; }
    }

    public int Rows => values.GetLength(0);

    public int Cols => values.GetLength(1);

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

    /// <summary>
    /// Returns a new matrix with the upper-left rows x cols block.
    /// </summary>
    public Matrix SubMatrix(int rows, int cols) => SubMatrix(0, 0, rows, cols);

    /// <summary>
    /// Returns a new matrix with the block of rows x cols that starts at (row, col).
    /// </summary>
    public Matrix SubMatrix(int row, int col, int rows, int cols)
    {
        if (row < 0 || col < 0 || row + rows > Rows || col + cols > Cols)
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
    /// Returns the first column of the matrix as a vector.
    /// </summary>
    public static Vector ToVector(Matrix m)
    {
        var v = new Vector(m.Rows);
        for (int i = 0; i < m.Rows; i++)
            v[i] = m[i, 0];
        return v;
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
        if (left is null || right is null)
            return ReferenceEquals(left, right);
        return left.Equals(right);
    }

    public static bool operator !=(Matrix left, Matrix right) => !(left == right);

    /// <summary>
    /// Inverse by Gauss-Jordan elimination with partial pivoting.
    /// </summary>
    public static Matrix Inverse(Matrix m)
    {
        if (m.Rows != m.Cols)
            throw new MatrixNotSquared();
        int n = m.Rows;
        var a = (double[,])m.values.Clone();
        var inv = Identity(n).values;
        for (int c = 0; c < n; c++)
        {
            int p = c;
            for (int r = c + 1; r < n; r++)
                if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
                    p = r;
            if (Math.Abs(a[p, c]) < 1e-12)
                throw new MatrixSingularException();
            if (p != c)
                for (int j = 0; j < n; j++)
                {
                    (a[p, j], a[c, j]) = (a[c, j], a[p, j]);
                    (inv[p, j], inv[c, j]) = (inv[c, j], inv[p, j]);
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
        return new Matrix(inv);
    }

    public bool Equals(Matrix other, double precision)
    {
        if (other is null)
            return false;
        if (Rows != other.Rows || Cols != other.Cols)
            return false;
        for (int i = 0; i < Rows; i++)
            for (int j = 0; j < Cols; j++)
                if (Math.Abs(values[i, j] - other[i, j]) > precision)
                    return false;
        return true;
    }

    public bool Equals(Matrix other) => Equals(other, 1e-6);

    public override bool Equals(object obj) => obj is Matrix m && Equals(m);

    public override int GetHashCode() => base.GetHashCode();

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

    public object Clone() => new Matrix(this);
}

using System;

namespace Jalvavel.Cad.Geometry.Array;

public partial class Vector : ICloneable, IEquatable<Vector>
{
    /// <summary>
    /// Initializes a new instance of the Vector
    /// </summary>
    /// <param name="rows">The number of rows of the Vector</param>
    public Vector(int rows)
    {
        ev = new double[rows];
    }

    /// <summary>
    /// Initializes a new instance of the Vector
    /// </summary>
    /// <param name="array">Initializes the Vector with the elements of an array</param>
    /// <example>
    ///   double[] values = { 1.0, 2.0, 3.0};
    ///   Vector v1 = new Vector(values);
    /// </example>
    public Vector(double[] array)
    {
        // The array is cloned, so later writes to the caller's array do not reach this vector; the
        // Values setter below stores the reference it is given, with no copy.
        ev = (double[])array.Clone();
    }

    /// <summary>
    /// Initializes a new instance of the Vector
    /// </summary>
    /// <param name="v">Initializes this vector with the elements of another vector</param>
    public Vector(Vector v) : this(v.Values)
    {
    }

    #region Static Methods

    /// <summary>
    /// Gets or sets the underlying array of components of the Vector
    /// </summary>
    public double[] Values
    {
        get { return ev; }
        set { ev = value; }
    }

    /// <summary>
    /// Gets or sets the number of rows of this Vector
    /// </summary>
    public int Rows
    {
        // GetUpperBound(0) + 1 is the element count of a zero-based 1D array, e.g. 3 for {1, 2,
        // 3}; an empty array gives -1 + 1 = 0.
        get { return ev.GetUpperBound(0) + 1; }
        // Setting Rows replaces the storage with a new zero-filled array, so every existing
        // component is lost, even when the count is unchanged.
        set { ev = new double[value]; }
    }

    /// <summary>
    /// Determines whether a specified Vector instance is equal
    /// to another specified Vector instance with a default precision
    /// used, 1e-6 by default.
    /// </summary>
    /// <param name="left">a Vector to check for equality</param>
    /// <param name="right">another Vector to check for equality</param>
    /// <returns>true if left is equal to right, else false</returns>
    public static bool operator ==(Vector left, Vector right)
    {
        // Null checks come first so that comparing with null never calls Equals on a null
        // reference.
        if (left is null && right is null)
        {
            return true;
        }
        if (left is null || right is null)
        {
            return false;
        }
        return left.Equals(right);
    }

    /// <summary>
    /// Determines whether a specified Vector instance is not equal
    /// to another specified Vector instance with a default precision
    /// used, 1e-6 by default.
    /// </summary>
    /// <param name="left">a Vector to check for inequality</param>
    /// <param name="right">another Vector to check for inequality</param>
    /// <returns>true if left is not equal to right, else false</returns>
    public static bool operator !=(Vector left, Vector right)
    {
        return !(left == right);
    }

    public override bool Equals(object other)
    {
        if (other is not Vector)
        {
            return false;
        }
        // The pattern check above has already excluded null and other types, so this cast always
        // produces a Vector.
        return Equals(other as Vector);
    }

    /// <summary>
    /// The hash depends only on the number of rows, since equality is within a tolerance and
    /// vectors of different sizes never compare equal.
    /// </summary>
    public override int GetHashCode() { return Rows; }

    public override string ToString() { return ToString(false); }


    /// <summary>
    /// Determines whether a specified Vector instance is equal
    /// to another specified Vector instance, within the given tolerance
    /// for each component.
    /// </summary>
    /// <param name="other">another vector instance to check for equality with this vector</param>
    /// <param name="precision">the maximum allowed difference between
    /// corresponding components</param>
    /// <returns>true if this vector is equal to the other vector
    /// within the specified tolerance</returns>
    public bool Equals(Vector other, double precision)
    {
        if (other is null) { return false; }

        // A vector always equals itself, so the component loop is skipped.
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return AreEqual(Values, other.Values, precision);
    }

    /// <summary>
    /// For performance purposes, it may be better to just extract the back end
    /// 1D-array of the Vector to just use this instead of the regular Vector class
    /// </summary>
    /// <returns>A double[] version of the Vector</returns>
    public double[] ToArray()
    {
        // The backing array is returned without a copy, so writes to the result change this
        // vector.
        return ev;
    }

    /// <summary>
    /// Determines the number of rows in a 1D-array, which is treated as a Vector
    /// </summary>
    /// <param name="vector">the 1D-array being evaluated</param>
    /// <param name="nbRows">the number of rows of the 1D-array</param>
    public static void GetDimension(double[] vector, out int nbRows)
    {
        nbRows = vector.GetUpperBound(0) + 1;
    }

    /// <summary>
    /// Returns the Matrix version of a vector
    /// </summary>
    /// <param name="vector">a 1D-array representing a Vector</param>
    /// <returns>the Matrix version of the vector
    ///</returns>
    public static Matrix ToMatrix(double[] vector)
    {
        return new Matrix(ToMatrixArray(vector));
    }

    /// <summary>
    /// Returns the Matrix version of a vector
    /// </summary>
    /// <param name="vector">a Vector</param>
    /// <returns>the Matrix version of the vector
    ///</returns>
    public static Matrix ToMatrix(Vector vector)
    {
        return ToMatrix(vector.Values);
    }

    public static double[] Add(double[] v1, double[] v2)
    {
        int nbRows;

        // A null array makes GetDimension throw; each such failure is turned into
        // VectorNullException.
        try
        {
            GetDimension(v1, out nbRows);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }
        int nbRows2;
        try
        {
            GetDimension(v2, out nbRows2);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        // Element-wise addition needs equal sizes; a mismatch raises VectorDimensionException
        // instead of indexing out of range.
        if (nbRows != nbRows2)
        {
            throw new Exceptions.VectorDimensionException();
        }

        double[] array = new double[nbRows];
        for (int i = 0; i < nbRows; i++)
            array[i] = v1[i] + v2[i];

        return array;
    }

    public static Vector operator +(Vector v1, Vector v2)
    {
        return new Vector(Add(v1.Values, v2.Values));
    }

    public static Vector Add(Vector v1, Vector v2)
    {
        return v1 + v2;
    }

    public static double[] Subtract(double[] v1, double[] v2)
    {
        int nbRows;

        try
        {
            GetDimension(v1, out nbRows);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        int nbRows2;
        try
        {
            GetDimension(v2, out nbRows2);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        if (nbRows != nbRows2)
        {
            throw new Exceptions.VectorDimensionException();
        }

        double[] array = new double[nbRows];
        for (int i = 0; i < nbRows; i++)
            array[i] = v1[i] - v2[i];

        return array;
    }

    public static Vector operator -(Vector v1, Vector v2)
    {
        return new Vector(Subtract(v1.Values, v2.Values));
    }

    public static Vector Subtract(Vector v1, Vector v2)
    {
        return v1 - v2;
    }

    public static Vector operator *(Vector v, double value)
    {
        return new Vector(ScalarMultiply(v.Values, value));
    }

    public static Vector operator *(double value, Vector v)
    {
        return new Vector(ScalarMultiply(v.Values, value));
    }

    public static Vector operator /(Vector v, double value)
    {
        return new Vector(ScalarDivide(v.Values, value));
    }

    public static Vector operator /(double value, Vector v)
    {
        double[] values = v.Values;
        double[] array = new double[values.Length];
        for (int i = 0; i < values.Length; i++)
            array[i] = value / values[i];
        return new Vector(array);
    }

    public static bool AreEqual(double[] left, double[] right, double precision = 1e-6)
    {
        // Two null arrays count as equal and one null array as unequal, so the null exceptions
        // below cannot come from a null argument.
        if (left == null && right == null)
        {
            return true;
        }
        if (left == null || right == null)
        {
            return false;
        }

        int nbRows;
        try
        {
            GetDimension(left, out nbRows);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }
        int nbRows2;
        try
        {
            GetDimension(right, out nbRows2);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        // Vectors of different sizes are reported as unequal here instead of raising
        // VectorDimensionException as Add and Subtract do.
        if (nbRows != nbRows2)
        {
            return false;
        }

        for (int i = 0; i < nbRows; i++)
        {
            // Each component is compared on its own against the tolerance: with precision 1e-6,
            // {1, 2, 3} equals {1.0000005, 2, 3} but not {1.00001, 2, 3}.
            if (Math.Abs(left[i] - right[i]) > precision)
            {
                return false;
            }
        }
        return true;
    }

    #region Additional vector Methods

    public static double[] CrossProduct(double[] v1, double[] v2)
    {
        int dim1;
        int dim2;
        // One try covers both arguments, so a null in either one gives the same
        // VectorNullException.
        try
        {
            GetDimension(v1, out dim1);
            GetDimension(v2, out dim2);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        // The cross product here is defined only for three components; any other size is rejected.
        if (dim1 != 3)
        {
            throw new Exceptions.VectorDimensionException();
        }

        if (dim2 != 3)
        {
            throw new Exceptions.VectorDimensionException();
        }

        // Standard 3D cross product: for (1,0,0) x (0,1,0) this gives (0, 0, 1).
        var value1 = v1[1] * v2[2] - v1[2] * v2[1];
        var value2 = v1[2] * v2[0] - v1[0] * v2[2];
        var value3 = v1[0] * v2[1] - v1[1] * v2[0];

        var result = new double[3];
        result[0] = value1;
        result[1] = value2;
        result[2] = value3;

        return result;
    }

    public static Vector CrossProduct(Vector v1, Vector v2)
    {
        return new Vector(CrossProduct(v1.Values, v2.Values));
    }

    /// <summary>
    /// Performs the dotproduct between two vectors
    /// </summary>
    /// <param name="v1">first Vector to perform the operation with</param>
    /// <param name="v2">second Vector to perform the operation with</param>
    /// <returns>double result of the dotproduct between two vectors</returns>
    public static double DotProduct(double[] v1, double[] v2)
    {
        int dim1;
        int dim2;
        try
        {
            GetDimension(v1, out dim1);
            GetDimension(v2, out dim2);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }

        // Unlike Add and Subtract, the dot product accepts only three-component vectors, not any
        // matching size.
        if (dim1 != 3)
        {
            throw new Exceptions.VectorDimensionException();
        }

        if (dim2 != 3)
        {
            throw new Exceptions.VectorDimensionException();
        }
        // For (1,2,3) . (4,5,6) this is 4 + 10 + 18 = 32.
        return v1[0] * v2[0] + v1[1] * v2[1] + v1[2] * v2[2];
    }

    /// <summary>
    /// Performs the dotproduct between two vectors
    /// </summary>
    /// <param name="v1">first Vector to perform the operation with</param>
    /// <param name="v2">second Vector to perform the operation with</param>
    /// <returns>double result of the dotprodut between two vectors</returns>
    public static double DotProduct(Vector v1, Vector v2)
    {
        return DotProduct(v1.Values, v2.Values);
    }

    /// <summary>
    /// Gets the length of a 1D-array considered as a Vector
    /// </summary>
    /// <param name="v">a 1D-array to perform the operation on</param>
    /// <returns>the Euclidean length of the vector</returns>
    public static double Length(double[] v)
    {
        int nbRows;
        try
        {
            GetDimension(v, out nbRows);
        }
        catch
        {
            throw new Exceptions.VectorNullException();
        }
        // Length also accepts only three components.
        if (nbRows != 3)
        {
            throw new Exceptions.VectorDimensionException();
        }

        // For (3, 4, 0) the length is sqrt(9 + 16 + 0) = 5.
        return Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
    }

    /// <summary>
    /// Gets the length of a Vector
    /// </summary>
    public static double Length(Vector v)
    {
        return Length(v.Values);
    }
    #endregion

    #endregion

    private double[] ev;

    public double this[int row]
    {
        get { return ev[row]; }
        set { ev[row] = value; }
    }

    #region Object Members

    public virtual object Clone()
    {
        // Cloning goes through the copy constructor, so the clone gets its own copy of the
        // components.
        return new Vector(this);
    }

    #endregion


    #region IEquatable<Vector> Members

    public bool Equals(Vector other)
    {
        // The default tolerance of 1e-6 is used for IEquatable, == and !=.
        return Equals(other, 1e-6);
    }

    #endregion
}

/*
 * Declares the exceptions raised for matrix errors, all deriving directly from
 * ApplicationException; MatrixException takes its message from the caller, while each other type
 * fixes its text in a parameterless constructor.
 */
using System;

namespace ValvoNia.Cad.Geometry.Array
{
    /// <summary>
    /// None of these types derives from another, so catching MatrixException does not catch the
    /// others; only ApplicationException or a wider type catches them all.
    /// </summary>
    public class MatrixException : ApplicationException
    {
        public MatrixException(string message) : base(message)
        {
        }
    }

    public class MatrixNullException : ApplicationException
    {
        public MatrixNullException() : base("Matrix is null")
        {
        }
    }

    public class MatrixDimensionException : ApplicationException
    {
        public MatrixDimensionException() : base("Matrix dimension is invalid")
        {
        }
    }

    public class MatrixNotSquared : ApplicationException
    {
        public MatrixNotSquared() : base("Matrix is not squared")
        {
        }
    }

    public class MatrixDeterminantZero : ApplicationException
    {
        public MatrixDeterminantZero() : base("Matrix is not invertible since it has zero determinant")
        {
        }
    }

    public class MatrixSingularException : ApplicationException
    {
        public MatrixSingularException() : base("Matrix is too singular. Solution not possible")
        {
        }
    }
}

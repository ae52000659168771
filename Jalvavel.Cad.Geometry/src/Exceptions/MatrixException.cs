/*
 * A matrix exception base that carries a message, plus parameterless subclasses with fixed German
 * messages for null, dimension, non-square and zero-determinant cases; the singular variant
 * derives from ApplicationException directly.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class MatrixException(string message) : ApplicationException(message){}

public class MatrixNullException() : MatrixException("Matrix ist NULL!"){}

public class MatrixDimensionException() : MatrixException("Falsche Matrix-Dimension!"){}

public class MatrixNotSquared() : MatrixException("Matrix ist nicht quadratisch!"){}

public class MatrixDeterminantZero() : MatrixException("Determinante ist NULL!"){}

public class MatrixSingularException() : ApplicationException("Matrix ist singulär!"){}

/*
 * A vector exception base that carries a message, plus parameterless subclasses with fixed
 * messages for null and dimension errors.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class VectorException(string message) : ApplicationException(message){}

public class VectorNullException() : VectorException("Vector ist NULL!"){}

public class VectorDimensionException() : VectorException("Falsche Vektor-Dimension!"){}

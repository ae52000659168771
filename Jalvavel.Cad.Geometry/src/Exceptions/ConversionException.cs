/*
 * Exception type that carries a caller-supplied message for conversion errors.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class ConversionException(string message) : ApplicationException(message){}

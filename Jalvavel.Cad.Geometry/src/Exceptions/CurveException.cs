/*
 * Exception type that carries a caller-supplied message for curve errors.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class CurveException(string message) : ApplicationException(message){}

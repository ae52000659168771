/*
 * Exception type that carries a caller-supplied message for surface errors.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class SurfaceException(string message) : ApplicationException(message){}

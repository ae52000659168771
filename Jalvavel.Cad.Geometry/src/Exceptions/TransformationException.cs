/*
 * A transformation exception base that carries a message, and a subclass that passes its message
 * through.
 */
namespace Jalvavel.Cad.Geometry.Exceptions;

public class TransformationException(string message) : ApplicationException(message){}

public class InvalidTransformationException(string message) : TransformationException(message){}

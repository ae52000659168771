// Written for the exceptions that the curves and surfaces throw and no file held.
namespace Jalvavel.Cad.Geometry.Exceptions;

/// <summary>
/// Raised when an operation meets a curve that is not valid.
/// </summary>
public class InvalidCurveException(string message) : CurveException(message)
{
    public InvalidCurveException() : this(null) { }
}

/// <summary>
/// Raised when an operation meets a surface that is not valid.
/// </summary>
public class InvalidSurfaceException(string message) : SurfaceException(message)
{
    public InvalidSurfaceException() : this(null) { }
}

/// <summary>
/// Raised when a converted curve is not a trimmed (bounded) curve where one is needed.
/// </summary>
public class InvalidITrimmedCurveException(string message) : CurveException(message)
{
}

/// <summary>
/// Raised when a geometry cannot be converted to or from Eyeshot.
/// </summary>
public class InvalidEyeshotConversionException(string message) : ConversionException(message)
{
}

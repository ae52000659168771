namespace Jalvavel.Cad.HttpServices.Geometry.Resources;

/// <summary>
/// Error messages of the geometry validators.
/// </summary>
public static class Errors
{
    public const string AtLeastOneCurveMessage = "The path must contain at least one curve.";
    public const string CoordinatesMustNotBeNaNOrInfinity = "Coordinates must not be NaN or infinity.";
    public const string CoordinateSystemNotNull = "The coordinate system must not be null.";
}

namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

/// <summary>
/// The orientation of a curve sent over HTTP, named as the geometry's CurveOrientationType;
/// None leaves the orientation unspecified.
/// </summary>
public enum CurveOrientationTypeDto
{
    Trigonometric,
    Clockwise,
    None
}

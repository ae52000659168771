namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

/// <summary>
/// The kind of a curve sent over HTTP; it is the "type" by which a path's curves are told apart.
/// </summary>
public enum CurveTypeDto
{
    Segment,
    Circle,
    Arc,
    Ellipsis,
    EllipticalArc,
    Spline
}

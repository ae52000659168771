namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

/// <summary>
/// A curve of a path sent over HTTP; its type tells which concrete curve it is.
/// </summary>
public interface ICurveDto
{
    CurveTypeDto Type { get; }
}

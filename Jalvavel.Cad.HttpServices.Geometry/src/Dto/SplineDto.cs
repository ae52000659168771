/*
 * Spline curve holding a degree, four-component control points and a knot list.
 */
namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record SplineDto(int Degree, List<Point4DDto> ControlPoints, List<double> Knots) : ICurveDto
{
    /// <summary>
    /// Defaults to degree 1 with empty control point and knot lists.
    /// </summary>
    public SplineDto() : this(1, [], [])
    {
    }

    public CurveTypeDto Type => CurveTypeDto.Spline;
}

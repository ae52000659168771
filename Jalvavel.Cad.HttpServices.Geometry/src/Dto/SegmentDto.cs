/*
 * Straight curve between two points, reported as a segment through ICurveDto.Type.
 */
namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record SegmentDto(Point3DDto StartPoint, Point3DDto EndPoint) : ICurveDto
{
    public SegmentDto() : this(new Point3DDto(), new Point3DDto())
    {
    }

    public CurveTypeDto Type => CurveTypeDto.Segment;
}

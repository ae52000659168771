/*
 * Maps segment DTOs to segments both ways, and to the trimmed-curve interface through a concrete
 * segment.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class SegmentDtoMapper : Profile
{
    public SegmentDtoMapper()
    {
        CreateMap<SegmentDto, Jalvavel.Cad.Geometry.Curves.Segment>().ReverseMap();

        // The segment is built from only its two mapped end points.
        CreateMap<SegmentDto, Jalvavel.Cad.Geometry.Curves.ITrimmedCurve>().ConstructUsing((curve, ctx) =>
        {
            return new Jalvavel.Cad.Geometry.Curves.Segment(ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.StartPoint),
                ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.EndPoint));
        });
    }
}

/*
 * Maps circle DTOs to circles both ways, and to the trimmed-curve interface.
 */
using AutoMapper;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class CircleDtoMapper : Profile
{
    public CircleDtoMapper()
    {
        CreateMap<Dto.CircleDto, Jalvavel.Cad.Geometry.Curves.Circle>().ReverseMap();

        // An interface cannot be instantiated, so a circle is built here from only the mapped
        // plane and the radius.
        CreateMap<Dto.CircleDto, Jalvavel.Cad.Geometry.Curves.ITrimmedCurve>().ConstructUsing((curve, ctx) =>
        {
            return new Jalvavel.Cad.Geometry.Curves.Circle(
                ctx.Mapper.Map<Jalvavel.Cad.Geometry.Surfaces.PlanarSurface>(curve.Plane),
                curve.Radius);
        });
    }
}

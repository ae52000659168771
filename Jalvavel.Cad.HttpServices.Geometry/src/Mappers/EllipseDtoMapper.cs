/*
 * Maps ellipse DTOs to ellipses both ways, and to the trimmed-curve interface through a concrete
 * ellipse.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class EllipseDtoMapper : Profile
{
    public EllipseDtoMapper()
    {
        CreateMap<EllipseDto, Jalvavel.Cad.Geometry.Curves.Ellipse>().ReverseMap();

        // No separate center is passed; the origin of the plane's coordinate system is mapped to a
        // point and used as the center.
        CreateMap<EllipseDto, Jalvavel.Cad.Geometry.Curves.ITrimmedCurve>().ConstructUsing((curve, ctx) =>
        {
            return new Jalvavel.Cad.Geometry.Curves.Ellipse(ctx.Mapper.Map<Jalvavel.Cad.Geometry.Surfaces.PlanarSurface>(curve.Plane),
                ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.Plane.CS.Origin),
                curve.RadiusX, curve.RadiusY);
        });
    }
}

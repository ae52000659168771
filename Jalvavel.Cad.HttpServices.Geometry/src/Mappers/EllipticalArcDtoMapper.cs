/*
 * Maps elliptical-arc DTOs to elliptical arcs both ways, and builds a concrete arc when the target
 * is the trimmed-curve interface.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class EllipticalArcDtoMapper : Profile
{
    public EllipticalArcDtoMapper()
    {
        CreateMap<EllipticalArcDto, Jalvavel.Cad.Geometry.Curves.EllipticalArc>().ReverseMap();

        // Each nested value goes through its own map: the plane, both end points and the
        // orientation enum. The two radii pass through unchanged.
        CreateMap<EllipticalArcDto, Jalvavel.Cad.Geometry.Curves.ITrimmedCurve>().ConstructUsing((curve, ctx) =>
        {
            return new Jalvavel.Cad.Geometry.Curves.EllipticalArc(ctx.Mapper.Map<Jalvavel.Cad.Geometry.Surfaces.PlanarSurface>(curve.Plane),
                ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.StartPoint), ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.EndPoint),
                curve.RadiusX, curve.RadiusY, ctx.Mapper.Map<Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType>(curve.Orientation));
        });
    }
}

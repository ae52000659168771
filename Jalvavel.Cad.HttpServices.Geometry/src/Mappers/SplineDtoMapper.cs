/*
 * Maps spline DTOs to splines both ways, and to the trimmed-curve interface through a concrete
 * spline.
 */
using System.Collections.Generic;
using AutoMapper;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class SplineDtoMapper : Profile
{
    public SplineDtoMapper()
    {
        CreateMap<SplineDto, Jalvavel.Cad.Geometry.Curves.Spline>().ReverseMap();

        // Control points go through the point4D map as a list, and the degree and knots pass
        // through unchanged.
        CreateMap<SplineDto, Jalvavel.Cad.Geometry.Curves.ITrimmedCurve>().ConstructUsing((curve, ctx) =>
        {
            return new Jalvavel.Cad.Geometry.Curves.Spline(curve.Degree, ctx.Mapper.Map<List<Point4D>>(curve.ControlPoints), curve.Knots);
        });
    }
}

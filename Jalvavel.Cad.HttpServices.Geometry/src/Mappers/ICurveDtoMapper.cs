/*
 * Maps each concrete domain curve type to the curve DTO interface. AutoMapper cannot instantiate
 * an interface, so each map builds the matching concrete DTO itself. Nested planes, points and
 * control points are converted through the context mapper, so their maps must be registered in the
 * same configuration, as the plane, point and point4D profiles are. Each map passes only what its
 * DTO constructor takes.
 */
using System.Collections.Generic;
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class ICurveDtoMapper : Profile
{
    public ICurveDtoMapper()
    {
        CreateMap<Jalvavel.Cad.Geometry.Curves.Segment, ICurveDto>()
            .ConstructUsing((curve, ctx) =>
            {
                return new SegmentDto(ctx.Mapper.Map<Point3DDto>(curve.StartPoint), ctx.Mapper.Map<Point3DDto>(curve.EndPoint));
            });
        // The center is mapped here as well, while the reverse construction of a circle from its
        // DTO uses only the plane and radius.
        CreateMap<Jalvavel.Cad.Geometry.Curves.Circle, ICurveDto>().ConstructUsing((poco, ctx) =>
        {
            return new CircleDto(ctx.Mapper.Map<PlanarSurfaceDto>(poco.Plane), ctx.Mapper.Map<Point3DDto>(poco.Center), poco.Radius);
        });
        CreateMap<Jalvavel.Cad.Geometry.Curves.Arc, ICurveDto>().ConstructUsing((curve, ctx) =>
        {
            return new ArcDto(ctx.Mapper.Map<PlanarSurfaceDto>(curve.Plane), ctx.Mapper.Map<Point3DDto>(curve.StartPoint),
                ctx.Mapper.Map<Point3DDto>(curve.EndPoint), ctx.Mapper.Map<CurveOrientationTypeDto>(curve.Orientation));
        });
        CreateMap<Jalvavel.Cad.Geometry.Curves.Ellipse, ICurveDto>().ConstructUsing((curve, ctx) =>
        {
            return new EllipseDto(ctx.Mapper.Map<PlanarSurfaceDto>(curve.Plane), curve.RadiusX, curve.RadiusY);
        });
        CreateMap<Jalvavel.Cad.Geometry.Curves.EllipticalArc, ICurveDto>().ConstructUsing((curve, ctx) =>
        {
            return new EllipticalArcDto(ctx.Mapper.Map<PlanarSurfaceDto>(curve.Plane), ctx.Mapper.Map<Point3DDto>(curve.StartPoint),
                ctx.Mapper.Map<Point3DDto>(curve.EndPoint), curve.RadiusX, curve.RadiusY, ctx.Mapper.Map<CurveOrientationTypeDto>(curve.Orientation));
        });
        CreateMap<Jalvavel.Cad.Geometry.Curves.Spline, ICurveDto>().ConstructUsing((curve, ctx) =>
        {
            // Control points are mapped as a list of point4D DTOs, and the knot vectors are handed
            // over as they are.
            return new SplineDto(curve.Degree, ctx.Mapper.Map<List<Point4DDto>>(curve.ControlPoints), curve.KnotVectors);
        });
    }
}

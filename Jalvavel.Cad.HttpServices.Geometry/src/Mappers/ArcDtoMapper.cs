/*
 * Registers AutoMapper conversions between ArcDto and the Arc curve, and from ArcDto to the
 * ITrimmedCurve interface by building an Arc.
 */
using AutoMapper;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers
{
    /// <summary>
    /// AutoMapper profile for Arc DTO mappings
    /// </summary>
    public class ArcDtoMapper : Profile
    {
        public ArcDtoMapper()
        {
            // ReverseMap adds the Arc to ArcDto direction using the same member matching.
            CreateMap<ArcDto, Arc>()
                .ReverseMap();

            // An interface cannot be instantiated, so the Arc constructor is called directly, and
            // ctx.Mapper must already hold maps for the plane, point and orientation members.
            CreateMap<ArcDto, ITrimmedCurve>()
                .ConstructUsing((curve, ctx) => new Arc(
                    ctx.Mapper.Map<Jalvavel.Cad.Geometry.Surfaces.PlanarSurface>(curve.Plane),
                    ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.StartPoint),
                    ctx.Mapper.Map<Jalvavel.Cad.Geometry.Point3D>(curve.EndPoint),
                    ctx.Mapper.Map<Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType>(curve.Orientation)
                ));
        }
    }
}

/*
 * Maps planar surfaces to planar surface DTOs and back by matching member names.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class PlanarSurfaceDtoMapper : Profile
{
    public PlanarSurfaceDtoMapper()
    {
        CreateMap<Jalvavel.Cad.Geometry.Surfaces.PlanarSurface, PlanarSurfaceDto>().ReverseMap();
    }
}

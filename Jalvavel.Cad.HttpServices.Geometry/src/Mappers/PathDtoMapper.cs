/*
 * Maps paths to path DTOs and back by matching member names.
 */
using AutoMapper;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class PathDtoMapper : Profile
{
    public PathDtoMapper()
    {
        CreateMap<Jalvavel.Cad.Geometry.Curves.Path, Dto.PathDto>().ReverseMap();
    }
}

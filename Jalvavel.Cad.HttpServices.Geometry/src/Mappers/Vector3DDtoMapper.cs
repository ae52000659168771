/*
 * Maps vector DTOs to 3D vectors and back by matching member names.
 */
using AutoMapper;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class Vector3DDtoMapper : Profile
{
    public Vector3DDtoMapper()
    {
        CreateMap<Dto.Vector3DDto, Jalvavel.Cad.Geometry.Vector3D>().ReverseMap();
    }
}

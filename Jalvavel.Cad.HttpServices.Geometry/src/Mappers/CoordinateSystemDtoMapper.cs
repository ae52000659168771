/*
 * Maps coordinate system DTOs to coordinate systems and back by matching member names.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class CoordinateSystemDtoMapper : Profile
{
    public CoordinateSystemDtoMapper()
    {
        CreateMap<CoordinateSystemDto, Jalvavel.Cad.Geometry.CoordinateSystem>().ReverseMap();
    }
}

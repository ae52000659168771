/*
 * Maps 4D points to point DTOs and back, and the spline control-point maps depend on it.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class Point4DDtoMapper : Profile
{
    public Point4DDtoMapper()
    {
        CreateMap<Jalvavel.Cad.Geometry.Point4D, Point4DDto>().ReverseMap();
    }
}

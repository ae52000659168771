/*
 * Maps 3D points to point DTOs and back, and the curve maps depend on it.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class Point3DDtoMapper : Profile
{
    public Point3DDtoMapper()
    {
        CreateMap<Jalvavel.Cad.Geometry.Point3D, Point3DDto>().ReverseMap();
    }
}

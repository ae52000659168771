/*
 * Registers AutoMapper maps that turn point and matrix DTOs into geometry types, and turn points
 * back into DTOs.
 */
using AutoMapper;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;

public class TransformPoint3DByMatrixMapper : Profile
{
    public TransformPoint3DByMatrixMapper()
    {
        CreateMap<Dto.Point3DDto, Jalvavel.Cad.Geometry.Point3D>().ReverseMap();
        CreateMap<Dto.MatrixDto, Jalvavel.Cad.Geometry.Array.Matrix>();
    }
}

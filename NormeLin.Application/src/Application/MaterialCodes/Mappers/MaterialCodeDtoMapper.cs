using AutoMapper;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Mappers;

/// <inheritdoc />
public class MaterialCodeDtoMapper : Profile
{
    /// <summary>
    /// The material code, its link and the request's data to and from their DTOs (the code value through 160's
    /// MaterialCodeValueDtoMapper), as the material type DTO mapper has them.
    /// </summary>
    public MaterialCodeDtoMapper()
    {
        CreateMap<MaterialCode, MaterialCodeDto>();
        CreateMap<MaterialCodeLink, MaterialCodeDto>()
            .IncludeMembers(link => link.Data)
            .ForMember(dto => dto.Id, opt => opt.MapFrom(link => link.Id ?? 0))
            .ForMember(dto => dto.CreationUserId, opt => opt.MapFrom(link => link.CreationUserId ?? -1))
            .ForMember(dto => dto.ModificationUserId, opt => opt.MapFrom(link => link.ModificationUserId ?? -1));
        CreateMap<DataMaterialCodeDto, MaterialCode>();
        CreateMap<DataMaterialCodeDto, MaterialCodeLink>()
            .ForMember(link => link.Data, opt => opt.MapFrom(dto => dto));
    }
}

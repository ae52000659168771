using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.Services.DataBase.MaterialTypes;
using NormeLin.Lib.Enums;
using NormeLin.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.Mappers;

public class MaterialTypeDtoMapper : Profile
{
    public MaterialTypeDtoMapper()
    {
        // Data is mapped from the source object itself, so the link wraps the same DTO it was
        // built from.
        CreateMap<DataMaterialTypeDto, MaterialTypeLink>()
            .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src));

        // MaterialType is built from exactly these three fields (the members it holds); the code by its value.
        CreateMap<DataMaterialTypeDto, MaterialType>()
            .ConvertUsing(src => new MaterialType
            {
                Name = src.Name,
                Description = src.Description,
                Code = (MaterialCodeValue)src.Code
            });

        // The link to the response through its Data (id and audit columns from the link), as the treatment maps.
        CreateMap<MaterialType, MaterialTypeDto>();
        CreateMap<MaterialTypeLink, MaterialTypeDto>()
            .IncludeMembers(s => s.Data);

        // The save list's items: the id from the wrapper, the type from its data (as the address save).
        CreateMap<SaveIdDto<DataMaterialTypeDto>, MaterialTypeLink>()
            .IncludeMembers(x => x.Data);
    }
}

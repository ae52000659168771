using AutoMapper;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.Services.DataBase.MaterialTypes;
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

        // Query projections build MaterialType from exactly these four fields; any other member is
        // left at its default.
        CreateMap<DataMaterialTypeDto, MaterialType>()
            .ProjectUsing(src => new MaterialType
            {
                Description = src.Description,
                DisplayOrder = src.DisplayOrder,
                Code = src.Code,
                Version = src.Version
            });
    }
}

/*
 * AutoMapper profile for storage thresholds: two-way converters between the domain and DTO
 * additional-property enums, domain-to-DTO maps for reading, and DTO-to-domain maps for saving.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Mappers;

public class StorageThresholdDtoMapper : Profile
{
    public StorageThresholdDtoMapper()
    {
        // Null source collections stay null in the destination instead of becoming empty ones.
        AllowNullCollections = true;

        CreateMap<StorageThresholdLink.AdditionalProperties, StorageThresholdAdditionalPropertiesDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<StorageThresholdAdditionalPropertiesDto>());

        CreateMap<StorageThresholdAdditionalPropertiesDto, StorageThresholdLink.AdditionalProperties>()
            .ConvertUsing((src, ctx) => src.AsEnum<StorageThresholdLink.AdditionalProperties>());

        CreateMap<StorageThreshold, StorageThresholdDto>();

        // Members of Data are flattened onto the DTO alongside the link's own members, while
        // AdditionalProperties comes from GetAllAdditionalProperties() instead of a same-named
        // member.
        CreateMap<StorageThresholdLink, StorageThresholdDto>()
            .IncludeMembers(x => x.Data)
            .ForMember(dto => dto.AdditionalProperties,
                opt => opt.MapFrom(domain => domain.GetAllAdditionalProperties()));

        // Save payloads map back to a link, and the plain data DTO maps to the domain threshold.
        CreateMap<SaveIdDto<DataStorageThresholdDto>, StorageThresholdLink>();
        CreateMap<DataStorageThresholdDto, StorageThreshold>();
    }
}

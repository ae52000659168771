using AutoMapper;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.Services.DataBase.Storages;
using NormeLin.Storages;

namespace NormeLin.Application.Storages.Mappers;

/// <summary>
/// AutoMapper profile between storage transfer objects and the database link model.
/// </summary>
public class StorageDtoMapper : Profile
{
    public StorageDtoMapper()
    {
        // Both expand enums convert by AsEnum rather than member mapping; their members must stay
        // aligned or conversions fail or mismatch.
        CreateMap<StorageLink.ExpandLinks, StorageExpandLinksDto>().ConvertUsing((src, ctx) => src.AsEnum<StorageExpandLinksDto>());
        CreateMap<StorageExpandLinksDto, StorageLink.ExpandLinks>().ConvertUsing((src, ctx) => src.AsEnum<StorageLink.ExpandLinks>());

        // Reuses the mapping to the storage model and fills the nested Storage property from the
        // same source object.
        CreateMap<DataStorageDto, StorageLink>().IncludeBase<DataStorageDto, Storage>()
            .ForMember(x => x.Storage, opt => opt.MapFrom(x => x));
    }
}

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

        // Fills the link's storage (its Data) from the same source object through the mapping to the storage model
        // (this version's StorageLink holds the storage rather than deriving from it, so that map is not a base).
        CreateMap<DataStorageDto, StorageLink>()
            .ForMember(x => x.Data, opt => opt.MapFrom(x => x))
            // Written here: this version's storage save saves no locations (they are saved through the location
            // endpoints), so the request's locations are not mapped onto the link's expanded ones.
            .ForMember(x => x.Locations, opt => opt.Ignore());

        // Written here (the handlers map these and the profile held only the request's map): the request's data to
        // the storage, and the service's links to StorageDto, the id and audit columns from the link (a user id not
        // stamped reads -1, as the DTO's default), the rest from its storage, the locations when expanded.
        CreateMap<DataStorageDto, Storage>();
        CreateMap<Storage, StorageDto>()
            .ForMember(dest => dest.Locations, opt => opt.Ignore());
        CreateMap<StorageLink, StorageDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            .ForMember(dest => dest.CreationDate, opt => opt.MapFrom(src => src.CreationDate ?? default))
            .ForMember(dest => dest.ModificationDate, opt => opt.MapFrom(src => src.ModificationDate ?? default))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1))
            .ForMember(dest => dest.Locations, opt => opt.MapFrom(src => src.Locations));
    }
}

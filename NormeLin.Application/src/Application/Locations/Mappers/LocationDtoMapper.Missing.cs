using AutoMapper;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.Locations;
using NormeLin.Services.DataBase.Locations;

namespace NormeLin.Application.Locations.Mappers;

/// <summary>
/// Written here: the profile came empty. The location read handlers (by id, by ids, list) map the service's links
/// to LocationDto: the id and audit columns from the link, name, storage and default flag from its data (a user id
/// not stamped reads -1, as the DTO's default).
/// </summary>
public partial class LocationDtoMapper
{
    public LocationDtoMapper()
    {
        CreateMap<Location, LocationDto>();

        CreateMap<LocationLink, LocationDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
    }
}

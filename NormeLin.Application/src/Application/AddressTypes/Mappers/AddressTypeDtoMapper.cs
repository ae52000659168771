using AutoMapper;
using NormeLin.AddressTypes;
using NormeLin.HttpServices.AddressTypes.Dto;
using NormeLin.Services.DataBase.AddressTypes;

namespace NormeLin.Application.AddressTypes.Mappers;

/// <summary>
/// Written here: no part held it. The address-type list handler maps the service's links to AddressTypeDto: the id
/// and audit columns from the link, the name from its data (a user id not stamped reads -1, as the DTO's default).
/// </summary>
public class AddressTypeDtoMapper : AutoMapper.Profile
{
    public AddressTypeDtoMapper()
    {
        CreateMap<AddressType, AddressTypeDto>();

        CreateMap<AddressTypeLink, AddressTypeDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
    }
}

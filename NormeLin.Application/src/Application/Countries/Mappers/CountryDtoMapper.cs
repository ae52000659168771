using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Extensions;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.Services.DataBase.Countries;
using NormeLin.Countries;
using AutoMapper;

namespace NormeLin.Application.Countries.Mappers;

/// <summary>
/// AutoMapper profile that builds the stored CountryLink from an incoming country DTO.
/// </summary>
public class CountryDtoMapper : Profile
{
  public CountryDtoMapper() {
    // The whole DTO maps into CountryLink.Data, so AutoMapper also needs a map from
    // DataCountryDto to that member's type.
    CreateMap<DataCountryDto, CountryLink>()
      .ForMember(
        dest => dest.Data,
        opt => opt.MapFrom(src => src)
      );

    // The map of the nested member's type, as the comment above asks.
    CreateMap<DataCountryDto, Country>();

    // Written here: the read and save handlers map the service's links to CountryDto: the id and audit columns
    // from the link, the name from its data (a user id not stamped reads -1, as the DTO's default).
    CreateMap<Country, CountryDto>();
    CreateMap<CountryLink, CountryDto>()
      .IncludeMembers(src => src.Data)
      .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
      .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
      .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
  }
}

using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Enums;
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
    // The whole DTO maps into CountryLink.country, so AutoMapper also needs a map from
    // DataCountryDto to that member's type.
    CreateMap<DataCountryDto, CountryLink>()
      .ForMember(
        dest => dest.country,
        opt => opt.MapFrom(src => src)
      );
  }
}

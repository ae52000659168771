using GarteVia.Core.SqlData;
using NormeLin.HttpServices.FunctionalFamilies.Dto;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.FunctionalFamilies;
using AutoMapper;

namespace NormeLin.Application.FunctionalFamilies.Mappers;

/// <summary>
/// AutoMapper profile that turns an incoming functional family DTO into the stored link record.
/// </summary>
public class FunctionalFamilyDtoMapper : Profile
{
  public FunctionalFamilyDtoMapper() {
    // The whole DTO maps into the nested Data member, so AutoMapper also needs a map
    // from DataFunctionalFamilyDto to that member's type.
    CreateMap<DataFunctionalFamilyDto, FunctionalFamilyLink>()
      .ForMember(
        dest => dest.Data,
        opt => opt.MapFrom(src => src)
      );

    // The map of the nested member's type, as the comment above asks (the enums through 160's enum mappers).
    CreateMap<DataFunctionalFamilyDto, FunctionalFamily>();
  }
}

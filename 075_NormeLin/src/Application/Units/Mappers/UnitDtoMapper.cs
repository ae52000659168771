using AutoMapper;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Services.DataBase.Units;
using NormeLin.Units;

namespace NormeLin.Application.Units.Mappers;

public class UnitDtoMapper : Profile
{
    public UnitDtoMapper()
    {
        // The whole DTO is mapped into the link's Unit member, so UnitLink needs a map from
        // DataUnitDto to its Unit type.
        CreateMap<DataUnitDto, UnitLink>().ForMember(sc => sc.Unit, opt => opt.MapFrom(src => src));
    }
}

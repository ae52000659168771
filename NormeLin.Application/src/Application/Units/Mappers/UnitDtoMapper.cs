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
        CreateMap<DataUnitDto, UnitLink>().ForMember(sc => sc.Data, opt => opt.MapFrom(src => src));

        // Written here (the handlers map these and the profile held only the request's map): the request's data to
        // the unit, and the service's links to UnitDto, the id and audit columns from the link (a user id not
        // stamped reads -1, as the DTO's default), the rest from its unit.
        CreateMap<DataUnitDto, Unit>();
        CreateMap<Unit, UnitDto>();
        CreateMap<UnitLink, UnitDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            .ForMember(dest => dest.CreationDate, opt => opt.MapFrom(src => src.CreationDate ?? default))
            .ForMember(dest => dest.ModificationDate, opt => opt.MapFrom(src => src.ModificationDate ?? default))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
    }
}

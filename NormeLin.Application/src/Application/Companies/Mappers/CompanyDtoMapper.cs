using AutoMapper;
using NormeLin.Companies;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.Services.DataBase.Companies;

namespace NormeLin.Application.Companies.Mappers;

/// <summary>
/// Written here: no part held it. The company list handler maps the service's links to CompanyDto: the id and
/// audit columns from the link, name and description from its data (a user id not stamped reads -1, as the DTO's
/// default).
/// </summary>
public class CompanyDtoMapper : AutoMapper.Profile
{
    public CompanyDtoMapper()
    {
        CreateMap<Company, CompanyDto>();

        CreateMap<CompanyLink, CompanyDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
    }
}

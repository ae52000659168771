using AutoMapper;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.Services.DataBase.SupplierCompanies.SupplierCompanyLink;
using NormeLin.SupplierCompanies;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorCompanyDtoMapper : Profile
{
    public SubcontractorCompanyDtoMapper()
    {
        // Company members map by matching name only.
        CreateMap<SubcontractorCompany, SubcontractorCompanyDto>();
        
        // Both directions convert through AsEnum, so the two enums must stay aligned.
        CreateMap<ExpandLinks, SubcontractorCompanyExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SubcontractorCompanyExpandLinksDto>());

        CreateMap<SubcontractorCompanyExpandLinksDto, ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());
    }
}

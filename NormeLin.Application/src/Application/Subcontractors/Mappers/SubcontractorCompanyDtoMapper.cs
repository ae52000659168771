using AutoMapper;
using NormeLin.HttpServices.Subcontractors.Dto;
using static NormeLin.Services.DataBase.SupplierCompanies.SupplierCompanyLink;
using NormeLin.SupplierCompanies;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorCompanyDtoMapper : Profile
{
    public SubcontractorCompanyDtoMapper()
    {
        // Company members map by matching name; the supplier id becomes the subcontractor id.
        CreateMap<SupplierCompany, SubcontractorCompanyDto>()
            .ForMember(dest => dest.SubcontractorId, opt => opt.MapFrom(src => src.SupplierId));
        // The link with its company (as the supplier company mapper's link map).
        CreateMap<NormeLin.Services.DataBase.SupplierCompanies.SupplierCompanyLink, SubcontractorCompanyDto>()
            .IncludeMembers(x => x.Data);
        
        // Both directions convert through AsEnum, so the two enums must stay aligned.
        CreateMap<ExpandLinks, SubcontractorCompanyExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SubcontractorCompanyExpandLinksDto>());

        CreateMap<SubcontractorCompanyExpandLinksDto, ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());
    }
}

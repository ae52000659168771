/*
 * Registers AutoMapper conversions between the supplier-company link enum and its DTO enum in both
 * directions, and maps a company or its link onto the company DTO.
 */
using AutoMapper;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.SupplierCompanies;

namespace NormeLin.Application.Suppliers.Mappers;

public class SupplierCompanyDtoMapper : Profile
{
    public SupplierCompanyDtoMapper()
    {
        // Null source collections stay null in the DTO instead of becoming empty.
        AllowNullCollections = true;

        CreateMap< SupplierCompanyLink.ExpandLinks,  SupplierCompanyExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum< SupplierCompanyExpandLinksDto>())
            ;
        CreateMap<SupplierCompanyExpandLinksDto, SupplierCompanyLink.ExpandLinks >()
            .ConvertUsing((src, ctx) =>  src.AsEnum<SupplierCompanyLink.ExpandLinks>())
            ;

        CreateMap<SupplierCompany, SupplierCompanyDto>();
            
        // The link's Data members are flattened into the DTO, and CompanyId is read from Data
        // explicitly.
        CreateMap<SupplierCompanyLink, SupplierCompanyDto>()
            .ForMember(dest => dest.CompanyId, opt => opt.MapFrom(src => src.Data.CompanyId))
            .IncludeMembers(x => x.Data);
    }
}

/*
 * Registers AutoMapper maps between the supplier-address database types and the subcontractor
 * address DTOs. Reads rename supplier fields to subcontractor ones. Saves build a
 * SupplierAddressLink whose Data and Address both come from the same DTO.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.HttpServices.Subcontractors.Dto;
using static NormeLin.Services.DataBase.SupplierAddresses.SupplierAddressLink;
using NormeLin.SupplierAddresses;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorAddressDtoMapper : Profile
{
    public SubcontractorAddressDtoMapper()
    {
        // Both directions of the expand-links enum convert through AsEnum instead of mapping
        // members.
        CreateMap<ExpandLinks, SubcontractorAddressExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SubcontractorAddressExpandLinksDto>());

        CreateMap<SubcontractorAddressExpandLinksDto, ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());

        // Only these three members are renamed; the others map by matching name.
        CreateMap<SupplierAddress, SubcontractorAddressDto>()
            .ForMember(dest => dest.SubcontractorAddressName, opt => opt.MapFrom(src => src.Name))
            .ForMember(dest => dest.SubcontractorAddressDescription, opt => opt.MapFrom(src => src.Description))
            .ForMember(dest => dest.SubcontractorId, opt => opt.MapFrom(src => src.SupplierId));

        // The link with its address (as the address mapper's link map), and the addresses a subcontractor save carries.
        CreateMap<SupplierAddressLink, SubcontractorAddressDto>()
            .IncludeMembers(x => x.Data)
            .ForMember(x => x.Address, opt => opt.MapFrom(x => x.Address));
        // The Data member of the link map below needs this map, because it maps the whole DTO into
        // a SupplierAddress.
        CreateMap<DataSubcontractorAddressDto, SupplierAddress>();
        CreateMap<DataSubcontractorAddressDto, SupplierAddressLink>()
            .ForMember(x => x.Data, opt => opt.MapFrom(x => x))
            .ForMember(x => x.Address, opt => opt.MapFrom(x => x.Address));
        // IncludeMembers reuses the DataSubcontractorAddressDto-to-link map above for the wrapped
        // Data, so a saved entry yields the same link as a bare DTO.
        CreateMap<SaveIdDto<DataSubcontractorAddressDto>, SupplierAddressLink>()
            .IncludeMembers(x => x.Data);
    }
}

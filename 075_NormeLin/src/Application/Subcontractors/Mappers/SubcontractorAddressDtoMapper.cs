using AutoMapper;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.Services.DataBase.SupplierAddresses.SupplierAddressLink;
using NormeLin.SupplierAddresses;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorAddressDtoMapper : Profile
{
    public SubcontractorAddressDtoMapper()
    {
        // Expansion options cross between the service and web layers as enums converted by AsEnum,
        // so both enum types must keep matching members.
        CreateMap<ExpandLinks, SubcontractorAddressExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SubcontractorAddressExpandLinksDto>());

        CreateMap<SubcontractorAddressExpandLinksDto, ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());

        // Supplier address names, descriptions and supplier ids become the subcontractor fields;
        // other members map by matching name.
        CreateMap<SupplierAddress, SubcontractorAddressDto>()
            .ForMember(dest => dest.SubcontractorName, opt => opt.MapFrom(src => src.Name))
            .ForMember(dest => dest.SubcontractorDescription, opt => opt.MapFrom(src => src.Description))
            .ForMember(dest => dest.SubcontractorId, opt => opt.MapFrom(src => src.SupplierId));
    }
}

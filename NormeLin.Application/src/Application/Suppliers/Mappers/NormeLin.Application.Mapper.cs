/*
 * Configures AutoMapper conversions between supplier domain objects and their HTTP DTOs. Outgoing,
 * a SupplierLink flattens its Data into a SupplierDto with renamed lists. Incoming, a
 * DataSupplierDto builds a SupplierLink whose Data comes from the same DTO.
 */
using System.Linq.Expressions;
using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Suppliers;

namespace NormeLin.Application.Suppliers.Mappers;

public class SupplierDtoMapper : Profile
{
    public SupplierDtoMapper()
    {
        // With this set, a null source collection maps to null rather than to an empty collection.
        AllowNullCollections = true;

        // Both enum directions convert through AsEnum instead of AutoMapper's default enum
        // mapping.
        CreateMap<SupplierLink.ExpandLinks, SupplierExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SupplierExpandLinksDto>());
        CreateMap<SupplierExpandLinksDto, SupplierLink.ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<SupplierLink.ExpandLinks>());

        CreateMap<Supplier, SupplierDto>();
        CreateMap<SupplierLink, SupplierDto>()
            .IncludeMembers(x => x.Data)
            .ForMember(member => member.Addresses, opt =>
                opt.MapFrom(src => src.SupplierAddressList))
            .ForMember(member => member.Contacts, opt =>
                opt.MapFrom(src => src.ContactList))
            .ForMember(member => member.Companies, opt =>
                opt.MapFrom(src => src.SupplierCompanyList));


        CreateMap<DataSupplierDto, Supplier>()
            .ForMember(member => member.SupplierType, opt => opt.MapFrom(_ => SupplierType.Supplier));
        CreateMap<DataSupplierDto, SupplierLink>()
            .ForMember(member => member.Data, opt => opt.MapFrom(src => src))
            .ForMember(member => member.SupplierAddressList, opt => opt.MapFrom(src => src.Addresses))
            .ForMember(member => member.ContactList, opt => opt.MapFrom(src => src.Contacts))
            .ForMember(member => member.CompanyIdList, opt => opt.MapFrom(src => src.CompanyIds));
    }
}

using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.SupplierAddresses;

namespace NormeLin.Application.Suppliers.Mappers;

/// <summary>
/// Provides mapping profiles for converting between <see cref="SupplierAddress"/>, <see cref="SupplierAddressDto"/>,
/// and related link objects.
/// </summary>
/// <remarks>The <see cref="SupplierAddressDtoMapper"/> class defines AutoMapper mappings for supplier address
/// entities and their associated DTOs, including link-based representations. Use this profile when configuring
/// AutoMapper to enable conversion between these types, such as when mapping entities to DTOs for API responses or
/// updating domain objects from DTOs. This class is typically registered within an application's AutoMapper
/// configuration and should not be instantiated directly in most scenarios.</remarks>
public class SupplierAddressDtoMapper : Profile
{
    public SupplierAddressDtoMapper()
    {
        // The expansion options are converted with AsEnum instead of member matching, so each
        // value in one enum needs a counterpart in the other for the conversion to hold; the same
        // pair is mapped in both directions.
        CreateMap<SupplierAddressLink.ExpandLinks, SupplierAddressExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<SupplierAddressExpandLinksDto>());
        CreateMap<SupplierAddressExpandLinksDto, SupplierAddressLink.ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<SupplierAddressLink.ExpandLinks>());
            
        // Name and Description are mapped explicitly; other members of the DTO fall back to
        // AutoMapper's name matching, so renaming a property on either side silently drops it
        // unless mapped here.
        CreateMap<SupplierAddress, SupplierAddressDto>()
            .ForMember(opt => opt.SupplierAddressName, opt => opt.MapFrom(src => src.Name))
            .ForMember(opt => opt.SupplierAddressDescription, opt => opt.MapFrom(src => src.Description));

        // The link with its address (as the address mapper's link map), and the addresses a supplier save carries.
        CreateMap<SupplierAddressLink, SupplierAddressDto>()
            .IncludeMembers(x => x.Data)
            .ForMember(x => x.Address, opt => opt.MapFrom(x => x.Address));
        CreateMap<DataSupplierAddressDto, SupplierAddress>();
        CreateMap<DataSupplierAddressDto, SupplierAddressLink>()
            .ForMember(x => x.Data, opt => opt.MapFrom(x => x))
            .ForMember(x => x.Address, opt => opt.MapFrom(x => x.Address));
        CreateMap<SaveIdDto<DataSupplierAddressDto>, SupplierAddressLink>()
            .IncludeMembers(x => x.Data);
    }
}

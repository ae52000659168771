/*
 * Registers AutoMapper conversions between the address DTOs and the domain and stored address
 * types. Reads flatten AddressLink into AddressDto. Writes turn DataAddressDto, bare or wrapped in
 * SaveIdDto, into Address and AddressLink.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Addresses;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.Services.DataBase.Addresses;

namespace NormeLin.Application.Addresses.Mappers;

public class AddressDtoMapper : Profile
{
    public AddressDtoMapper()
    {
        // Null source collections map to null rather than to empty collections.
        AllowNullCollections = true;
        // ConvertUsing hands the whole conversion to AsEnum, so no member matching is done on
        // either enum pair.
        CreateMap<AddressLink.AdditionalProperties, AddressAdditionalPropertiesDto>()
            .ConvertUsing((src, _) => src.AsEnum<AddressAdditionalPropertiesDto>());

        CreateMap<AddressAdditionalPropertiesDto, AddressLink.AdditionalProperties>()
            .ConvertUsing((src, _) => src.AsEnum<AddressLink.AdditionalProperties>());
        
        CreateMap<Address, AddressDto>();

        // IncludeMembers takes AddressDto members from the nested Data object via the Address map
        // above; AdditionalProperties comes from GetAllAdditionalProperties instead.
        CreateMap<AddressLink, AddressDto>()
            .IncludeMembers(x => x.Data)
            .ForMember(x => x.AdditionalProperties, opt => opt.MapFrom(x => 
                x.GetAllAdditionalProperties()));

        CreateMap<DataAddressDto, Address>();

        // Data is built from the whole DTO using the DataAddressDto to Address map.
        CreateMap<DataAddressDto, AddressLink>()
            .ForMember(x => x.Data, opt => 
                opt.MapFrom(x => x));
        
        // Unwraps the payload via IncludeMembers, reusing the DataAddressDto to AddressLink map.
        CreateMap<SaveIdDto<DataAddressDto>, AddressLink>()
            .IncludeMembers(x => x.Data);
    }
}

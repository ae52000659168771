/*
 * Configures AutoMapper conversions between the domain supplier address, its persistence entity
 * and a link wrapper that carries audit fields and a nested address. Reading maps an entity to a
 * link, filling Data through the same mapper, while writing maps a link back to an entity from
 * Data's fields.
 */
using AutoMapper;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.SupplierAddresses;
using ZalneBex.Default.Entities.Common.SupplierAddress;

namespace NormeLin.Services.DataBase.SupplierAddresses;

public class SupplierAddressEntityMapper : Profile
{
    public SupplierAddressEntityMapper()
    {
        CreateMap<global::NormeLin.SupplierAddresses.SupplierAddress, SupplierAddressEntity>()
            .ForMember(p => p.SupplierAddressName, opt => opt.MapFrom(p => p.Name))
            .ForMember(p => p.SupplierAddressDescription, opt => opt.MapFrom(p => p.Description))
            .ForMember(p => p.Address, opt => opt.Ignore());

        CreateMap<SupplierAddressEntity, global::NormeLin.SupplierAddresses.SupplierAddress>()
            .ForMember(p => p.Name, opt => opt.MapFrom(p => p.SupplierAddressName))
            .ForMember(p => p.Description, opt => opt.MapFrom(p => p.SupplierAddressDescription));

        // Id takes the entity's AddressId, and Action starts as None for every link read from
        // storage.
        CreateMap<SupplierAddressEntity, SupplierAddressLink>().ConvertUsing(((source, dest, context) => new
            SupplierAddressLink
            {
                Action = DomainAction.None,
                Id = source.AddressId,
                Data = context.Mapper.Map<global::NormeLin.SupplierAddresses.SupplierAddress>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId,
                Address = context.Mapper.Map<AddressLink>(source.Address)
            }));

        // Ignoring the audit fields keeps the entity's stored creation and modification values
        // when a link is written back, while IncludeMembers copies Data's properties onto the
        // entity.
        CreateMap<SupplierAddressLink, SupplierAddressEntity>()
            .ForMember(opt => opt.CreationDate, opt => opt.Ignore())
            .ForMember(opt => opt.ModificationDate, opt => opt.Ignore())
            .ForMember(opt => opt.CreationUserId, opt => opt.Ignore())
            .ForMember(opt => opt.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(f => f.Data);
    }
}

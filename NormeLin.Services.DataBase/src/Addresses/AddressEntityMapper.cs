/*
 * Maps between the address domain model, its database entity and a link wrapper carrying the
 * entity's id and audit fields.
 */
using System;
using AutoMapper;
using NormeLin.Addresses;
using ZalneBex.Default.Entities.Common.Address;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Addresses;

public class AddressEntityMapper : Profile
{
    public AddressEntityMapper()
    {
        CreateMap<Address, AddressEntity>();

        CreateMap<AddressEntity, Address>();

        // Data is produced through the context mapper by the entity-to-model map; Action starts as
        // None.
        CreateMap<AddressEntity, AddressLink>().ConvertUsing((source, dest, context) =>
            new AddressLink() {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<Address>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId,
            }
        );

        // Nothing is ignored, so link members named like entity members, such as Id, are copied
        // along with Data's members.
        CreateMap<AddressLink, AddressEntity>()
            .IncludeMembers(link => link.Data);
    }
}

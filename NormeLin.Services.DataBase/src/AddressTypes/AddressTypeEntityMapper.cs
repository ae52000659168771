/*
 * Registers AutoMapper conversions between the address-type domain model, its database entity and
 * the link wrapper that carries an entity's id and audit fields alongside the mapped data.
 */
using System;
using AutoMapper;
using NormeLin.AddressTypes;
using ZalneBex.Default.Entities.Common.AddressType;

namespace NormeLin.Services.DataBase.AddressTypes;

public class AddressTypeEntityMapper : Profile
{
    public AddressTypeEntityMapper()
    {
        CreateMap<AddressType, AddressTypeEntity>();

        CreateMap<AddressTypeEntity, AddressType>();

        // Data comes from the entity-to-model map above via the context mapper; Action starts as
        // None.
        CreateMap<AddressTypeEntity, AddressTypeLink>().ConvertUsing((source, dest, context) =>
            new AddressTypeLink() {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<AddressType>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId,
            }
        );

        // Id and audit fields stay as the entity has them; other members are filled from Data.
        CreateMap<AddressTypeLink, AddressTypeEntity>()
            .ForMember(entity => entity.Id, opt => opt.Ignore())
            .ForMember(entity => entity.CreationDate, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationDate, opt => opt.Ignore())
            .ForMember(entity => entity.CreationUserId, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(link => link.Data);
    }
}

/*
 * Registers AutoMapper maps between the domain Location and LocationEntity in both directions, and
 * between LocationEntity and LocationLink. An entity becomes a link marked Unchanged, with its
 * Data built through the entity-to-domain map and its audit fields copied. A link becomes an
 * entity from the members of its Data, while the entity's Id and audit fields are left untouched.
 */
using AutoMapper;
using ZalneBex.Default.Entities.Common.Location;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Locations;

public class LocationEntityMapper : Profile
{
    public LocationEntityMapper()
    {
        var baseEntityMap = CreateMap<Data.Locations.Location, LocationEntity>();
        CreateMap<LocationEntity, Data.Locations.Location>();

        var dataLinkMap = CreateMap<LocationEntity, LocationLink>();

        // Data depends on the entity-to-domain map registered above, which is resolved through the
        // context's mapper.
        dataLinkMap.ConvertUsing((source, dest, context) => new LocationLink
        {
            Action = DomainAction.Unchanged,
            Id = source.Id,
            Data = context.Mapper.Map<Data.Locations.Location>(source),
            CreationDate = source.CreationDate,
            ModificationDate = source.ModificationDate,
            CreationUserId = source.CreationUserId,
            ModificationUserId = source.ModificationUserId
        });

        var entityLinkMap = CreateMap<LocationLink, LocationEntity>();

        entityLinkMap.ForMember(x => x.Id, opt => opt.Ignore());
        entityLinkMap.ForMember(x => x.CreationDate, opt => opt.Ignore());
        entityLinkMap.ForMember(x => x.ModificationDate, opt => opt.Ignore());
        entityLinkMap.ForMember(x => x.CreationUserId, opt => opt.Ignore());
        entityLinkMap.ForMember(x => x.ModificationUserId, opt => opt.Ignore());

        entityLinkMap.IncludeMembers(x => x.Data);
    }
}

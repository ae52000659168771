using AutoMapper;
using NormeLin.Services.DataBase.Locations;
using ZalneBex.Default.Entities.Common.Storage;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Storages;

/// <summary>
/// Profile mapping storages between domain objects, database entities and link objects in both
/// directions.
/// </summary>
public class StorageEntityMapper : Profile
{
    public StorageEntityMapper()
    {
        //see
        //https://docs.automapper.org/en/stable/Getting-started.html

        CreateMap<Data.Storages.Storage, StorageEntity>();

        CreateMap<StorageEntity, Data.Storages.Storage>();
        
        //Conver the IEnumerable<Location> to a list of LocationLink before the map.
        //This way the conversion is only done once per location, not once for each link (as it would be using a map from Location to LocationLink).
        CreateMap<StorageEntity, StorageLink>().ConvertUsing((src, link, ctx) =>
        {
            link ??= new StorageLink();
            // The link's id, data and audit columns, as the location mapper builds its links.
            link.Action = DomainAction.Unchanged;
            link.Id = src.Id;
            link.Data = ctx.Mapper.Map<Data.Storages.Storage>(src);
            link.CreationDate = src.CreationDate;
            link.ModificationDate = src.ModificationDate;
            link.CreationUserId = src.CreationUserId;
            link.ModificationUserId = src.ModificationUserId;
            // Locations are mapped only when the context item "FkLocationsProjection" is present,
            // non-null and its Nr is above zero; otherwise Locations stays null, not empty.
            link.Locations = ctx.TryGetItems(out var items) && items.TryGetValue("FkLocationsProjection", out var actionFkLocationsProjection)
                && actionFkLocationsProjection is not null
                && ((dynamic)actionFkLocationsProjection).Nr > 0 ? src.Locations?.Select(l => ctx.Mapper.Map<LocationLink>(l)) : null;
            return link;
        });

        // Keys, audit dates and user ids are ignored so a link never overwrites them; the rest
        // comes from Data.
        CreateMap<StorageLink, StorageEntity>()
            .ForMember(o => o.Id, i => i.Ignore())
            .ForMember(o => o.CreationDate, i => i.Ignore())
            .ForMember(o => o.ModificationDate, i => i.Ignore())
            .ForMember(o => o.CreationUserId, i => i.Ignore())
            .ForMember(o => o.ModificationUserId, i => i.Ignore())
            .IncludeMembers(o => o.Data);
    }
}

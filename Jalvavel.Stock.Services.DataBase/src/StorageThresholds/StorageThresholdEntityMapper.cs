/*
 * AutoMapper profile that converts between the domain storage threshold, its persistence entity
 * and a link wrapper. Reading an entity into a link builds the wrapper by hand, marked with no
 * pending action. Writing a link back takes the entity's values from the wrapped Data.
 */
using System.Linq.Expressions;
using AutoMapper;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds {
  public class StorageThresholdEntityMapper :Profile {
    public StorageThresholdEntityMapper() {
      CreateMap<StorageThreshold, StorageThresholdEntity>();
      CreateMap<StorageThresholdEntity, StorageThreshold>();

      // ConvertUsing bypasses member-by-member mapping, so any new link property must be set here
      // by hand; Data depends on the entity-to-domain map above.
      CreateMap<StorageThresholdEntity, StorageThresholdLink>()
           .ConvertUsing((source, dest, context) => new StorageThresholdLink {
                               Action         = DomainAction.None,
                               Id             = source.Id,
                               Data           = context.Mapper.Map<StorageThreshold>(source),
                               CreationDate   = source.CreationDate,
                               ModificationDate = source.ModificationDate,
                               CreationUserId = source.CreationUserId,
                               ModificationUserId = source.ModificationUserId
                             });

      // Id and audit fields are ignored, so they keep their default or the target entity's
      // existing values; IncludeMembers fills the rest from Data.
      CreateMap<StorageThresholdLink, StorageThresholdEntity>()
           .ForMember(e => e.Id, opt => opt.Ignore())
           .ForMember(e => e.CreationDate, opt => opt.Ignore())
           .ForMember(e => e.ModificationDate, opt => opt.Ignore())
           .ForMember(e => e.CreationUserId, opt => opt.Ignore())
           .ForMember(e => e.ModificationUserId, opt => opt.Ignore())
           .IncludeMembers(l => l.Data);
    }
  }
}

using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Storage;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the storage's name, company, maximum
/// length and audit columns that 004's StorageEntityMapper and DbStorageService map and 160's StorageDto carries, and
/// its locations (the Location table's STR_ID, LocationEntity.StorageId).
/// </summary>
public sealed class StorageEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public int CompanyId { get; set; } = -1;

    public double? MaxLength { get; set; } = 0;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public ICollection<LocationEntity>? Locations { get; set; }
}

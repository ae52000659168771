using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Location;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of the Location table
/// (LOC_NAM, STR_ID, LOC_DEFAULT, DATC, DATM, USR_IDC, USR_IDM) that 004's LocationEntityMapper and DbLocationService map.
/// </summary>
public sealed class LocationEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public int StorageId { get; set; } = -1;

    public bool IsDefault { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

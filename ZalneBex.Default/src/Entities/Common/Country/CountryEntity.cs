using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Country;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the name (the COUNTRY table's
/// CTY_NAM) and the audit columns (creation and modification dates and users) that 004's CountryEntityMapper maps, as
/// the company has them.
/// </summary>
public sealed class CountryEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.MaterialType;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the name, description and
/// material code that 004's MaterialTypeEntityMapper maps from the domain material type, and the audit columns, as the
/// company has them.
/// </summary>
public sealed class MaterialTypeEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public MaterialCodeValueEntity Code { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.MaterialCode;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the company (035's
/// MaterialCodeRepository filters on it) and the columns its queries read (Code, Name, Description, IsActive), which
/// 004's MaterialCodeEntityMapper maps from the domain material code as the material type has them.
/// The audit columns (creation and modification dates and users) are those MaterialCodeEntityMapper maps, as the material has them.
/// </summary>
public sealed class MaterialCodeEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int CompanyId { get; set; }

    public MaterialCodeValueEntity Code { get; set; }

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public bool IsActive { get; set; } = true;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

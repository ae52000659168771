using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.AddressType;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of the ADDRESS_TYPE
/// table (ADR_TYP_NAM, DATC, DATM, USR_IDC, USR_IDM) that 004's AddressTypeEntityMapper maps.
/// </summary>
public sealed class AddressTypeEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

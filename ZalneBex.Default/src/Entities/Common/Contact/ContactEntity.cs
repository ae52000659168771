using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Contact;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the contact fields that 004's
/// ContactEntityMapper maps from the domain contact (137's Contact table: name, first name, description, function,
/// email, phone, fax, the three comments, the title and the blueprint, supplier or customer it belongs to) and the
/// audit columns, as the company has them.
/// </summary>
public sealed class ContactEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public string FirstName { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Function { get; set; } = string.Empty;

    public string Email { get; set; } = string.Empty;

    public string Phone { get; set; } = string.Empty;

    public string Fax { get; set; } = string.Empty;

    public string Comment1 { get; set; } = string.Empty;

    public string Comment2 { get; set; } = string.Empty;

    public string Comment3 { get; set; } = string.Empty;

    public ContactTitleEntity ContactTitle { get; set; }

    public int? BlueprintId { get; set; }

    public int? SupplierId { get; set; }

    public int? CustomerId { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

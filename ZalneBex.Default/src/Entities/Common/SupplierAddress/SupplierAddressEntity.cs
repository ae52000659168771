using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.SupplierAddress;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the supplier and address it links
/// with the link's name and description (137's Supplier_Address over SUP_ID/ADR_ID/SUAD_NAM/SUAD_DES, 119's
/// SupplierAddress). The name and description columns, audit columns and
/// the supplier and address navigations are named as 004's supplier address mapper reads them. Keyed by (SupplierId, AddressId) in its configuration.
/// </summary>
public sealed class SupplierAddressEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int SupplierId { get; set; }

    public int AddressId { get; set; }

    public string SupplierAddressName { get; set; } = string.Empty;

    public string SupplierAddressDescription { get; set; } = string.Empty;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public SupplierEntity? Supplier { get; set; }

    public AddressEntity? Address { get; set; }
}

using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.SupplierTooling;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the supplier and tooling it links
/// (137's SUPPLIER_TOOL over SUP_ID/TOL_ID, 119's SupplierTooling). The audit columns and the tooling navigation are
/// those 004's supplier tooling mapper reads. Keyed by (SupplierId, ToolingId) in its configuration.
/// </summary>
public sealed class SupplierToolingEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int SupplierId { get; set; }

    public int ToolingId { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public ToolingEntity? Tooling { get; set; }
}

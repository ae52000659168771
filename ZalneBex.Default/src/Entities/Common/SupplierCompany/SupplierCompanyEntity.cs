using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.SupplierCompany;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the supplier and company it links
/// (137's SUPPLIER_CPY over SUP_ID/CPY_ID, 119's SupplierCompany). The audit columns and the company navigation are
/// those 004's supplier company mapper reads. Keyed by (SupplierId, CompanyId) in its configuration.
/// </summary>
public sealed class SupplierCompanyEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int SupplierId { get; set; }

    public int CompanyId { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public CompanyEntity? Company { get; set; }
}

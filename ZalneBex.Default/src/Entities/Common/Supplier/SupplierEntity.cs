using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Supplier;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of the supplier table
/// (119's Supplier, 137's Supplier_Row over SUP_NAM/DES/CMT1/CMT2/CPY_ID/FBK_DETAIL/FBK_AUTO/ID_EXT/UNIT/COD, the supplier
/// type 035's repository filters on), the audit columns and the supplier's addresses, contacts, company and tooling links
/// (004's supplier mapper).
/// </summary>
public sealed class SupplierEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Comment1 { get; set; } = string.Empty;

    public string Comment2 { get; set; } = string.Empty;

    public SupplierTypeEntity SupplierType { get; set; }

    public int? CompanyId { get; set; }

    public bool DetailedFeedback { get; set; }

    public bool AutomaticFeedback { get; set; }

    public string? ExternalReference { get; set; }

    public UnitSystemEntity UnitSystem { get; set; }

    public string? Code { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public ICollection<SupplierAddressEntity> SupplierAddresses { get; set; } = new List<SupplierAddressEntity>();

    public ICollection<ContactEntity> Contacts { get; set; } = new List<ContactEntity>();

    public ICollection<SupplierCompanyEntity> SupplierCompanies { get; set; } = new List<SupplierCompanyEntity>();

    public ICollection<SupplierToolingEntity> SupplierToolings { get; set; } = new List<SupplierToolingEntity>();
}

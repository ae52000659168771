using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Address;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the address fields that 004's
/// AddressEntityMapper maps from the domain address (137's Address table: ADR_AD1, ADR_AD2, ADR_CIT, ADR_ZIP, ADR_STA,
/// the country, ADR_TEL, ADR_FAX, ADR_EML, ADR_CNT, the kind and TYP_ID) and the audit columns, as the company has them.
/// </summary>
public sealed class AddressEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string AddressLine1 { get; set; } = string.Empty;

    public string AddressLine2 { get; set; } = string.Empty;

    public string City { get; set; } = string.Empty;

    public string ZipCode { get; set; } = string.Empty;

    public string State { get; set; } = string.Empty;

    public int? CountryId { get; set; }

    public string PhoneNumber { get; set; } = string.Empty;

    public string FaxNumber { get; set; } = string.Empty;

    public string Email { get; set; } = string.Empty;

    public string Contact { get; set; } = string.Empty;

    public AddressTypeValueEntity Type { get; set; }

    public int? AddressTypeId { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}

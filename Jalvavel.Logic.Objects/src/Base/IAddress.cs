using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// Represents an address object, with its data
/// </summary>
public interface IAddress : ILogicObject
{
    /// <summary>
    /// The address Id
    /// </summary>
    int Id { get; set; }
    /// <summary>
    /// The label of the address object
    /// </summary>
    string Label { get; set; }
    /// <summary>
    /// Line 1 of the address
    /// </summary>
    string Address1 { get; set; }
    /// <summary>
    /// Line 2 of the address
    /// </summary>
    string Address2 { get; set; }
    /// <summary>
    /// The city of the address
    /// </summary>
    string City { get; set; }
    /// <summary>
    /// The zip code of the address
    /// </summary>
    string ZipCode { get; set; }
    /// <summary>
    /// The state
    /// </summary>
    string State { get; set; }
    /// <summary>
    /// The country Id
    /// </summary>
    int CountryId { get; set; }
    /// <summary>
    /// The country name
    /// </summary>
    string CountryName { get; set; }
    /// <summary>
    /// The phone number
    /// </summary>
    string Phone { get; set; }
    /// <summary>
    /// The fax number
    /// </summary>
    string Fax { get; set; }
    /// <summary>
    /// The email
    /// </summary>
    string Email { get; set; }
    /// <summary>
    /// The contact
    /// </summary>
    string Contact { get; set; }
    /// <summary>
    /// Gets or sets the Company id the address depends on.
    /// </summary>
    /// <value>The Company id</value>
    int? CompanyId { get; set; }

    /// <summary>
    /// Scope of the address, set alongside the nullable CompanyId.
    /// </summary>
    AddressScope Scope { get; set; }
}

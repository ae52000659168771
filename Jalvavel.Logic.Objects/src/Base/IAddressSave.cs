/*
 * The address fields written on save, with a nullable country id and an address type from the
 * stock enums, and without the label, country name, company id and scope of the read address.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Base;

public interface IAddressSave : ILogicObject
{
    int Id { get; set; }
    string Address1 { get; set; }
    string Address2 { get; set; }
    string City { get; set; }
    string ZipCode { get; set; }
    string State { get; set; }
    int? CountryId { get; set; }
    string Phone { get; set; }
    string Fax { get; set; }
    string Email { get; set; }
    string Contact { get; set; }
    AddressType AddressType { get; set; }
}

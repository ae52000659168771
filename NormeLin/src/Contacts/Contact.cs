/*
 * Holds a contact's personal details, title and three comment fields, with every string starting
 * empty so none is null by default; the contact can be tied through nullable ids to a blueprint, a
 * supplier or a customer, each null until set.
 */
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.Contacts;

public class Contact : IContactShared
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
	public ContactTitle ContactTitle { get; set; }
	public int? BlueprintId { get; set; }
	public int? SupplierId { get; set; }
	public int? CustomerId { get; set; }
}

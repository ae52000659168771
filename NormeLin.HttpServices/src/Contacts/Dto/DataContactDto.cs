/*
 * Positional record holding a contact's fields for transfer, implementing ISaveIdData and
 * IContactShared. Each constructor parameter is redeclared as a settable property initialised from
 * that parameter, with a Description attribute giving its label. The parameterless constructor
 * chains to the primary one to build a default instance whose properties can be set afterwards.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.Contacts;
using System.ComponentModel;

namespace NormeLin.HttpServices.Contacts.Dto;

/// <summary>
/// Because every parameter has a matching explicit property, the record gets no generated init-only
/// properties, so instances stay mutable after construction.
/// </summary>
public record DataContactDto(string Name, string FirstName,
	string Description, string Function, string Email,
	string Phone, string Fax, string Comment1,
	string Comment2, string Comment3, ContactTitleDto ContactTitle, 
	int? BlueprintId, int? SupplierId, int? CustomerId) : ISaveIdData, IContactShared
{
	[Description("Name")]
	public string Name { get; set; } = Name;
	
	[Description("First Name")]
	public string FirstName { get; set; } = FirstName;
	
	[Description("Description")]
	public string Description { get; set; } = Description;
	
	[Description("Function")]
	public string Function { get; set; } = Function;
	
	[Description("Email")]
	public string Email { get; set; } = Email;
	
	[Description("Phone")]
	public string Phone { get; set; } = Phone;
	
	[Description("Fax")]
	public string Fax { get; set; } = Fax;
	
	[Description("Comment1")]
	public string Comment1 { get; set; } = Comment1;
	
	[Description("Comment2")]
	public string Comment2 { get; set; } = Comment2;
	
	[Description("Comment3")]
	public string Comment3 { get; set; } = Comment3;
	
	[Description("Contact Title")]
	public ContactTitleDto ContactTitle { get; set; } = ContactTitle;
  
	[Description("Blueprint Id")]
	public int? BlueprintId { get; set; } = BlueprintId;
  
	[Description("Supplier Id")]
	public int? SupplierId { get; set; } = SupplierId;
  
	[Description("Customer Id")]
	public int? CustomerId { get; set; } = CustomerId;

  /// <summary>
  /// Strings start empty rather than null, the title starts as Undefined, and all three ids start
  /// as null.
  /// </summary>
  public DataContactDto() : this(string.Empty, string.Empty,
		string.Empty, string.Empty, string.Empty,
		string.Empty, string.Empty, string.Empty,
		string.Empty, string.Empty, 
		ContactTitleDto.Undefined, default(int?), default(int?), default(int?))
  {
    
  }
}

/*
 * A positional record carries one contact: ID, names, function, contact channels, three comments,
 * a title, optional blueprint, supplier and customer IDs, audit user IDs and timestamps. Each
 * property has a Description attribute giving its display label. AdditionalProperties is left out
 * of JSON output whenever it is null. A parameterless constructor fills every value with a
 * placeholder.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.HttpServices.Contacts.Dto;


/// <summary>
/// Record equality compares all twenty values, with ContactTitle and AdditionalProperties compared
/// through their own Equals.
/// </summary>
public record ContactDto(
    [property: Description("ID")] 
    int Id,

    [property: Description("Name")] 
    string Name,

    [property: Description("First Name")] 
    string FirstName,

    [property: Description("Description")] 
    string Description,

    [property: Description("Function")] 
    string Function,

    [property: Description("Email")] 
    string Email,

    [property: Description("Phone")] 
    string Phone,

    [property: Description("Fax")] 
    string Fax,

    [property: Description("Comment1")] 
    string Comment1,

    [property: Description("Comment2")] 
    string Comment2,

    [property: Description("Comment3")] 
    string Comment3,

    [property: Description("Contact Title")] 
    ContactTitleDto ContactTitle,

    [property: Description("Blueprint Id")] 
    int? BlueprintId,

    [property: Description("Supplier Id")] 
    int? SupplierId,

    [property: Description("Customer Id")] 
    int? CustomerId,

    [property: Description("Creation User Id")] 
    int? CreationUserId,

    [property: Description("Modification User Id")]
    int? ModificationUserId,


    [property: Description("Creation Date")]
    DateTime CreationDate,

    [property: Description("Modification Date")]
    DateTime ModificationDate,

    [property: Description("Additional properties (when expended)")]
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    AdditionalPropertiesDto<ContactAdditionalPropertiesDto>? AdditionalProperties
) {
    /// <summary>
    /// Strings start empty and the title Undefined. The blueprint, supplier and customer IDs are
    /// null, but both audit user IDs are -1. Each DateTime.Now is read separately in local time, so
    /// the two dates can differ slightly. AdditionalProperties stays null, so serialization omits
    /// it.
    /// </summary>
    public ContactDto() : this(0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, ContactTitleDto.Undefined, null, null, null, -1, -1, DateTime.Now, DateTime.Now, null) { }
}

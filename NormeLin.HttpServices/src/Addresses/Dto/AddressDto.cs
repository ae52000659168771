/*
 * Holds an address as an immutable record whose properties carry Description attributes, with two
 * constructors that give different defaults: the positional one leaves both dates at
 * DateTime.MinValue, user IDs at 0 and Contact null, while the parameterless one stamps both dates
 * with the local current time, sets user IDs to -1 and Contact to an empty string.
 */
using GarteVia.Core.SqlData.Dto;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Addresses.Dto;

/// <summary>
/// AdditionalProperties is left out of serialized JSON while it is null, so it appears only once it
/// has been filled.
/// </summary>
public record AddressDto(
    [property: Description("ID")] int Id = 0,
    [property: Description("Line1")] string AddressLine1 = "",
    [property: Description("Line2")] string AddressLine2 = "",
    [property: Description("City")] string City = "",
    [property: Description("Zip code")] string ZipCode = "",
    [property: Description("State")] string State = "",
    [property: Description("Country ID")] int? CountryId = null,
    [property: Description("Phone number")] string PhoneNumber = "",
    [property: Description("Fax number")] string FaxNumber = "",
    [property: Description("Email")] string Email = "",
    [property: Description("Contact")] string? Contact = null,
    [property: Description("Type")] AddressTypeValueDto Type = AddressTypeValueDto.Customer,
    [property: Description("Address Type ID")] int? AddressTypeId = default,
    [property: Description("Creation date")] DateTime CreationDate = default,
    [property: Description("Modification date")] DateTime ModificationDate = default,
    [property: Description("Creation user ID")] int CreationUserId = 0,
    [property: Description("Modification user ID")] int ModificationUserId = 0,
    [property: Description("Additional properties (when expended)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] AdditionalPropertiesDto<AddressAdditionalPropertiesDto>? AdditionalProperties = null
)
{
    /// <summary>
    /// Because every positional parameter is optional, a bare new AddressDto() binds here rather
    /// than to the positional constructor, since C# prefers the overload that needs no default
    /// arguments.
    /// </summary>
    public AddressDto() : this(0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null,
        string.Empty, string.Empty, string.Empty, string.Empty, AddressTypeValueDto.Customer, null, DateTime.Now, DateTime.Now, -1, -1, null)
    {
    }
}

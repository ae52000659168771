using NormeLin.HttpServices.Addresses.Dto;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Subcontractors.Dto;

/// <summary>
///     Data transfer object for subcontractor address related data.
/// </summary>
/// <param name="SubcontractorId">Subcontractor relation id</param>
/// <param name="AddressId">Address relation id</param>
/// <param name="SubcontractorAddressName">Subcontractor's address name</param>
/// <param name="SubcontractorAddressDescription">Subcontractor's address description</param>
/// <param name="CreationDate">Creation date</param>
/// <param name="ModificationDate">Modification date</param>
/// <param name="CreationUserId">Creation user id</param>
/// <param name="ModificationUserId">Modification user id</param>
/// <param name="Address">Address</param>
public record SubcontractorAddressDto(
    [property: Description("Subcontractor Id")]
        int SubcontractorId,
    [property: Description("Address Id")]
        int AddressId,
    [property: Description("Subcontractor address name")]
        string SubcontractorAddressName,
    [property: Description("Subcontractor address description")]
        string SubcontractorAddressDescription,
    [property: Description("Creation date")]
        DateTime CreationDate,
    [property: Description("Modification date")]
        DateTime ModificationDate,
    [property: Description("Id of creation user")]
        int CreationUserId,
    [property: Description("Id of modification user")]
        int ModificationUserId,
    [property: Description("Address (when expanded)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        AddressDto? Address


)
{
    /// <summary>
    /// Parameterless constructor for an empty record. Both ids are 0, and both audit user ids are
    /// -1 rather than 0, so an unset user can be told apart from the zero-valued relation ids. Both
    /// dates come from DateTime.Now at construction, so they are local time and can differ by a
    /// tick. Address stays null, which together with WhenWritingNull leaves it out of the
    /// serialized JSON.
    /// </summary>
    public SubcontractorAddressDto() : this(0, 0, string.Empty, string.Empty, DateTime.Now, DateTime.Now, -1, -1, null) { }
}

/*
 * Describes a storage with its company, optional maximum length and audit fields, plus its related
 * locations, which are written to JSON only when the list is not null.
 */
using NormeLin.HttpServices.Locations.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Storages.Dto;

public record StorageDto(
    [property: Description("ID")]
        int Id,
    [property: Description("Name")]
        string Name,
    [property: Description("Company Id")]
        int CompanyId,
    [property: Description("Max Length")]
        double? MaxLength,
    [property: Description("Creation date")]
        DateTime CreationDate,
    [property: Description("Modification date")]
        DateTime ModificationDate,
    [property: Description("Id of creation user")]
        int CreationUserId,
    [property: Description("Id of modification user")]
        int ModificationUserId,
    [property: Description("List of locations related to storage (when expanded)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        List<LocationDto>? Locations)
{
    /// <summary>
    /// Without arguments, Id is 0, the company and user IDs are -1, MaxLength and Locations are
    /// null, and both dates take the local current time, so Locations is left out when such an
    /// instance is serialized.
    /// </summary>
    public StorageDto() : this(0, string.Empty, -1, null, DateTime.Now, DateTime.Now, -1, -1, null) { }
}

/*
 * Holds a country as read back, with each property tagged with a readable Description.
 */
using System;
using System.ComponentModel;
using NormeLin.Countries;

namespace NormeLin.HttpServices.Countries.Dto;

public record CountryDto(
    [property: Description("ID")]
    int Id,
    [property: Description("Name")]
    string Name,
    [property: Description("Creation date")]
    DateTime CreationDate,
    [property: Description("Modification date")]
    DateTime ModificationDate,
    [property: Description("Id of creation user")]
    int CreationUserId,
    [property: Description("Id of modification user")]
    int ModificationUserId
)
{
    /// <summary>
    /// The parameterless form sets Id 0, an empty name, both dates to the local time (read twice)
    /// and -1 for both user IDs.
    /// </summary>
    public CountryDto() : this(0, string.Empty, DateTime.Now, DateTime.Now, -1, -1)
    {
    }
}

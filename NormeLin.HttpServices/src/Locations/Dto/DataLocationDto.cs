using GarteVia.Core.SqlData.Dto;
using NormeLin.Locations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Locations.Dto;

/// <summary>
/// Describes a data location dto
/// </summary>
/// <param name="Name"><see cref="Name"/></param>
/// <param name="IsDefault"><see cref="IsDefault"/></param>
#region snippet_Backend
public record DataLocationDto(string Name, bool IsDefault) : ISaveIdData, ILocationShared
#endregion
{
    /// <summary>
    /// Name
    /// </summary>
    [Description(description: "Name")]
    [Required]
    public string Name { get; set; } = Name;

    /// <summary>
    /// IsDefault
    /// </summary>
    [Description(description: "IsDefault")]
    [DefaultValue(value: default(bool))]
    public bool IsDefault { get; set; } = IsDefault;

    /// <summary>
    /// Parameterless constructor for binding and templates; Name starts as an empty string, which
    /// still passes the non-null check but is rejected by Required.
    /// </summary>
    public DataLocationDto() : this(string.Empty, false)
    {
    }
}

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NormeLin.Countries;

namespace NormeLin.HttpServices.Countries.Dto;

/// <summary>
/// Editable country fields shared by add and update requests.
/// </summary>
public record DataCountryDto(
    [property: Description("Name"), Required]
    string Name
) : ICountryShared
{
    // ICountryShared sets it, so it is settable rather than init-only.
    public string Name { get; set; } = Name;

    /// <summary>
    /// Name starts empty, so a Required check fails until a name is set.
    /// </summary>
    public DataCountryDto() : this(string.Empty)
    {
    }
}

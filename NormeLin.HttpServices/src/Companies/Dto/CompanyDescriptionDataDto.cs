/*
 * Carries a company's name and description, each labelled by a Description attribute.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Companies.Dto;

/// <summary>
/// Describes a company.
/// </summary>
public record CompanyDescriptionDataDto(
    [property: Description("Name")] string Name,
    [property: Description("Description")] string Description)
{
    /// <summary>
    /// Both strings default to empty, never null.
    /// </summary>
    public CompanyDescriptionDataDto() : this(string.Empty, string.Empty) { }
}

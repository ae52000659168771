/*
 * Holds the properties shared by tooling models, tied to a company through CompanyId.
 */
using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.Toolings;

/// <summary>
/// Property shared by all Tooling models.
/// </summary>
public class Tooling
{
    public int CompanyId { get; set; }

    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; } = default;

    public ToolingCorrelation? ToolingCorrelation { get; set; } = default;
    
    public byte Standard { get; set; } = default;

    /// <summary>
    /// Code has no initializer, so it starts as null, while Name starts empty.
    /// </summary>
    public string Code { get; set; }
}

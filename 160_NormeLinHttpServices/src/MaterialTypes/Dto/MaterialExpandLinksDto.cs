using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.MaterialTypes.Dto;

/// <summary>
/// Each member is a single bit so that expansions can be combined.
/// </summary>
[Flags]
public enum MaterialExpandLinksDto
{
    [Description("No expansion")]
    None = 0,
    [Description("Include material type")]
    MaterialType = 1 << 0,
    [Description("Include material codes")]
    MaterialCodeMats = 1 << 1,
    /// <summary>
    /// All is 7, so it also sets bit 4, which no member defines; a test for All therefore matches
    /// more than MaterialType | MaterialCodeMats.
    /// </summary>
    [Description("Expand all")]
    All = 7
}

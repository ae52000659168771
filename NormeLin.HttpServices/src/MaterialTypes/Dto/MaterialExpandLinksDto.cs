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
    /// All combines MaterialType and MaterialCodeMats and sets no other bit.
    /// </summary>
    [Description("Expand all")]
    All = MaterialType | MaterialCodeMats
}

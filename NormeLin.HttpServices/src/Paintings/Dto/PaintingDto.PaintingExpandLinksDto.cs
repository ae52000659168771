/*
 * Defines bit-flag sets that choose which linked toolings to expand for paintings and for painting
 * toolings.
 */
using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.Paintings.Dto;

[Flags]
public enum PaintingExpandLinksDto
{
    [Description("No expand.")]
    None = 0,
    [Description("Expand Toolings.")]
    PaintingToolings = 1 << 0,
    /// <summary>
    /// All is written as the literal 3 (binary 11) rather than as an OR of the named members.
    /// </summary>
    [Description("Expand All")]
    All = 3
}

[Flags]
public enum PaintingToolingExpandLinksDto
{
    [Description("No expand.")]
    None = 0,
    [Description("Expand Tooling.")]
    Tooling = 1 << 0,
    [Description("Expand All")]
    All = 3
}

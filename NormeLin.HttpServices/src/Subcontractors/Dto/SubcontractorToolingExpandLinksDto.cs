/*
 * Bit flags for expanding a subcontractor tooling link; All is 3, which includes Tooling (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Subcontractors.Dto;

[Flags]
public enum SubcontractorToolingExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Tooling")]
    Tooling = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

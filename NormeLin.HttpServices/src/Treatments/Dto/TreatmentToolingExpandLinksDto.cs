/*
 * Bit flags for expanding a treatment tooling link; All is 3, which includes Tooling (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Treatments.Dto;

[Flags]
public enum TreatmentToolingExpandLinksDto
{
    [Description("No expand.")]
    None = 0,

    [Description("Expand Tooling.")]
    Tooling = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

/*
 * Bit flags for expanding a subcontractor company link; All is 3, which includes Company (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Subcontractors.Dto;

[Flags]
public enum SubcontractorCompanyExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Company")]
    Company = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

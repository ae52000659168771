/*
 * Bit flags for expanding a subcontractor address link; All is 3, which includes Address (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Subcontractors.Dto;

[Flags]
public enum SubcontractorAddressExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Address")]
    Address = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

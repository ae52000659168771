/*
 * Bit flags for extra subcontractor properties to include; All is 3, so All includes
 * SubcontractorCompanyName (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Subcontractors.Dto;

[Flags]
public enum SubcontractorAdditionalPropertiesDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include CompanyName")]
    SubcontractorCompanyName = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

/*
 * Bit flags for expanding a supplier company link; All is 3, which includes Company (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Suppliers.Dto;

[Flags]
public enum SupplierCompanyExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Company")]
    Company = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

/*
 * Bit flags for expanding a supplier address link; All is 3, which includes Address (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Suppliers.Dto;

[Flags]
public enum SupplierAddressExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Address")]
    Address = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}

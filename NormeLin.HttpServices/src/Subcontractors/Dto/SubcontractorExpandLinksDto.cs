/*
 * Bit flags, one power of two per linked list, combined with bitwise or; e.g. ContactList |
 * SupplierToolingList is 2 + 8 = 10.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Subcontractors.Dto;

[Flags]
public enum SubcontractorExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Addresses")]
    SupplierAddressList = 1 << 0, // 1

    [Description("Include Contacts")]
    ContactList = 1 << 1, // 2

    [Description("Include Companies")]
    SupplierCompanyList = 1 << 2, // 4

    [Description("Include Toolings")]
    SupplierToolingList = 1 << 3, // 8

    /// <summary>
    /// All is built from the four members, so it equals 1 + 2 + 4 + 8 = 15.
    /// </summary>
    [Description("Expand All")]
    All = SupplierAddressList | ContactList | SupplierCompanyList | SupplierToolingList,
}

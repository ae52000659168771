/*
 * Bit flags, one power of two per linked list; All ORs the three into 7, e.g. SupplierAddressList
 * | ContactList is 3.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Suppliers.Dto;

[Flags]
public enum SupplierExpandLinksDto
{
    [Description("No expand")]
    None = 0,

    [Description("Include Addresses")]
    SupplierAddressList = 1 << 0, // 1

    [Description("Include Contacts")]
    ContactList = 1 << 1, // 2

    [Description("Include Companies")]
    SupplierCompanyList = 1 << 2, // 4

    [Description("Expand All")]
    All = SupplierAddressList | ContactList | SupplierCompanyList,
}

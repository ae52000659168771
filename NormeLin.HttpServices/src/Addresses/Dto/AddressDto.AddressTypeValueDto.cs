/*
 * Defines the kinds of address and a bit-flag set that chooses which related names to include,
 * labelling each member with a Description attribute.
 */
using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.Addresses.Dto;

public enum AddressTypeValueDto
{
    [Description("Customer address")]
    Customer,
    [Description("Subcontractor address")]
    Contractor,
    [Description("Supplier address")]
    Supplier,
}

[Flags]
public enum AddressAdditionalPropertiesDto
{
    [Description("No expand")]
    None = 0,
    [Description("Include Country name")]
    CountryName = 1 << 0,
    [Description("Include Address type name")]
    AddressTypeName = 1 << 1,
    /// <summary>
    /// All is 1 | 2 = 3, so it sets exactly the two defined flags.
    /// </summary>
    [Description("Expand All")]
    All = CountryName | AddressTypeName
}

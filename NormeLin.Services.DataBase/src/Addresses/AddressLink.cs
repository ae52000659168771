/*
 * Link type for addresses, with a flag set naming optional extra properties.
 */
using System;
using NormeLin.Addresses;

namespace NormeLin.Services.DataBase.Addresses;

public partial class AddressLink : DomainLink<Address, AddressLink.AdditionalProperties, AddressLink.ExpandLinks>
{
    public AddressLink()
    {
    }

    [Flags]
    public enum AdditionalProperties
    {
        None = 0,
        CountryName = 1 << 0,
        AddressTypeName = 1 << 1,

        /// <summary>
        /// All combines every flag: 0 + 1 + 2 = 3.
        /// </summary>
        All = None
              + CountryName
              + AddressTypeName
    }
}

/*
 * Wraps a SupplierAddress as a domain link whose related links are picked by the ExpandLinks
 * flags; the Address property reads and stores its AddressLink through the base GetLink and
 * SetLink, keyed by the Address flag.
 */
using System;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.SupplierAddresses;
using System.Text.Json.Serialization;

namespace NormeLin.Services.DataBase.SupplierAddresses
{
    public partial class SupplierAddressLink : DomainLink<SupplierAddress, SupplierAddressLink.AdditionalProperties, SupplierAddressLink.ExpandLinks>
    {
        #region Enums
        [Flags]
        public enum ExpandLinks
        {
            None = 0,
            Address = 1 << 0,
            /// <summary>
            /// All is 3, so it sets both bit 0 and bit 1.
            /// </summary>
            All = 3,
        }
        #endregion //Enums
        #region Properties
        public AddressLink? Address
        {
            get => GetLink<AddressLink>(ExpandLinks.Address);
            set => SetLink(ExpandLinks.Address, value);
        }
        #endregion //Properties
    }
}

using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Addresses.Dto;


namespace NormeLin.HttpServices.Suppliers.Dto {
    /// <param name="SupplierId" > Supplier Id </param>
    /// <param name="AddressId" > Address Id </param>
    /// <param name="SupplierAddressName" > Supplier address name </param>
    /// <param name="SupplierAddressDescription" > Supplier address description </param>
    /// <param name="CreationDate" > Creation date </param>
    /// <param name="ModificationDate" > Modification date </param>
    /// <param name="CreationUserId" > Id of creation user </param>
    /// <param name="ModificationUserId" > Id of modification user </param>
    /// <param name="Address" > Address (when expanded) </param>
    public record SupplierAddressDto(
        [property: Description ("Supplier Id")] int SupplierId,
        [property: Description ("Address Id")] int AddressId,
        [property: Description ("Supplier address name")] string SupplierAddressName,
        [property: Description ("Supplier address description")] string SupplierAddressDescription,
        [property: Description ("Creation date")] DateTime CreationDate,
        [property: Description ("Modification date")] DateTime ModificationDate,
        [property: Description ("Id of creation user")] int CreationUserId,
        [property: Description ("Id of modification user")] int ModificationUserId,
        [property: Description ("Address (when expanded)"), JsonIgnore (Condition = JsonIgnoreCondition.WhenWritingNull)] AddressDto? Address) {
        /// <summary>
        /// Parameterless constructor for serializers and binders that need one. Both ids start at 0
        /// and both user ids at -1, and the two text fields are empty rather than null. Both dates
        /// take the local time at construction, not UTC. Address stays null, so the property is
        /// left out of the JSON until it is set.
        /// </summary>
        public SupplierAddressDto (): this (0, 0, string.Empty, string.Empty, System.DateTime.Now, System.DateTime.Now, -1, -1, null) { }
    }
}

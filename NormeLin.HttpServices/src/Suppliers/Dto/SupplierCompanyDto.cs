using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Companies.Dto;


namespace NormeLin.HttpServices.Suppliers.Dto {
    /// <param name="SupplierId" > Supplier Id </param>
    /// <param name="CompanyId" > Company Id </param>
    /// <param name="CreationDate" > Creation date </param>
    /// <param name="ModificationDate" > Modification date </param>
    /// <param name="CreationUserId" > Creation user Id </param>
    /// <param name="ModificationUserId" > Modification user Id </param>
    /// <param name="Company" > Company (when expanded) </param>
    public record SupplierCompanyDto(
        [property: Description ("Supplier Id")] int SupplierId,
        [property: Description ("Company Id")] int CompanyId,
        [property: Description ("Creation date")] DateTime CreationDate,
        [property: Description ("Modification date")] DateTime ModificationDate,
        [property: Description ("Creation user Id")] int CreationUserId,
        [property: Description ("Modification user Id")] int ModificationUserId,
        [property: Description ("Company (when expanded)"), JsonIgnore (Condition = JsonIgnoreCondition.WhenWritingNull)] CompanyDto? Company) {
        /// <summary>
        /// Parameterless constructor for serializers and binders that need one. Unlike the address
        /// record, every id here, the supplier and company keys included, starts at -1. Both dates
        /// take the local time at construction, not UTC. Company stays null and is therefore left
        /// out of the JSON.
        /// </summary>
        public SupplierCompanyDto (): this (-1, -1, System.DateTime.Now, System.DateTime.Now, -1, -1, null) { }
    }
}

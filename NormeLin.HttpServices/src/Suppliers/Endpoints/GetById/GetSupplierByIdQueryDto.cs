/*
 * Describes a get-supplier-by-id request. The id goes to BaseGetByIdQueryDto. Five optional
 * objects, each bound from its own query-string name, choose which supplier, address and company
 * links are expanded and which address and contact extra properties are returned.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Suppliers.Dto;

namespace NormeLin.HttpServices.Suppliers.Endpoints.GetById;

public sealed record GetSupplierByIdQueryDto(
    int Id,
    [property: FromQuery(Name = "supplierExpandLinks")] SupplierExpandLinksDto? SupplierExpandLinks,
    [property: FromQuery(Name = "supplierAddressExpandLinks")] SupplierAddressExpandLinksDto? SupplierAddressExpandLinks,
    [property: FromQuery(Name = "addressAdditionalProperties")] AddressAdditionalPropertiesDto? AddressAdditionalProperties,
    [property: FromQuery(Name = "contactAdditionalProperties")] ContactAdditionalPropertiesDto? ContactAdditionalProperties,
    [property: FromQuery(Name = "supplierCompanyExpandLinks")] SupplierCompanyExpandLinksDto? SupplierCompanyExpandLinks
) : BaseGetByIdQueryDto<SupplierDto>(Id)
{
    /// <summary>
    /// Id is 0 and all five options are null until they are set or bound.
    /// </summary>
    public GetSupplierByIdQueryDto() : this(0, default, default, default, default, default)
    {
    }
}

/*
 * Binds three optional query-string filters into a record that requests a collection of ContactDto
 * items.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Contacts.Dto;

namespace NormeLin.HttpServices.Contacts.Endpoints.GetAll;

public sealed record GetAllContactQueryDto([FromQuery(Name = "SupplierId")] int? SupplierId, [FromQuery(Name = "CustomerId")] int? CustomerId, [FromQuery(Name = "BlueprintId")] int? BlueprintId) : IGetItemsQuery<ContactDto>
{
    /// <summary>
    /// Sets every filter to null, so the record can be built without any arguments.
    /// </summary>
    public GetAllContactQueryDto() : this(null, null, null)
    {
    }
}

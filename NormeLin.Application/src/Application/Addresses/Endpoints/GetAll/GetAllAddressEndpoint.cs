/*
 * Serves the list-all request for addresses by specializing a shared generic get-all endpoint with
 * the address query and result DTO types. The only address-specific setting is the entity name.
 */
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Exceptions;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Addresses.Endpoints.GetAll;
using NormeLin.Services.DataBase.Addresses;

namespace NormeLin.Application.Addresses.Endpoints.GetAll;

public class GetAllAddressEndpoint(
    IBackend backend,
    ILogger<GetAllAddressEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetAllItemsEndpoint<GetAllAddressQueryDto, AddressDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The name comes from AddressLink's schema name rather than a separate literal, so the two
    /// cannot drift apart.
    /// </summary>
    protected override string EntityName => AddressLink.SchemaName;
}

/*
 * Exposes the get-supplier-by-id query through the generic GetItemByIdEndpoint, closed over the
 * query DTO and the supplier DTO; the constructor only forwards the backend, logger and HTTP
 * context accessor to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetById;
using NormeLin.Lib;
using NormeLin.Application.Resources.Endpoints;

namespace NormeLin.Application.Suppliers.Endpoints.GetById;
 
public class GetSupplierByIdEndpoint
    : GetItemByIdEndpoint<GetSupplierByIdQueryDto, SupplierDto>
{
    public GetSupplierByIdEndpoint(
        IBackend backend,
        ILogger<GetSupplierByIdEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The entity name comes from the EntityText.Suppliers resource.
    /// </summary>
    protected override string EntityName => EntityText.Suppliers;
}

/*
 * Exposes the get-all-suppliers query through the generic GetAllItemsEndpoint, closed over the
 * query DTO and the supplier DTO; the constructor only forwards the backend, logger and HTTP
 * context accessor to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetAll;
using NormeLin.Lib;

namespace NormeLin.Application.Suppliers.Endpoints.GetAll;
 
/// <summary>
///     Endpoint for the GetAll Suppliers query.
/// </summary>
public class GetAllSupplierEndpoint
    : GetAllItemsEndpoint<GetAllSupplierQueryDto, SupplierDto>
{
    public GetAllSupplierEndpoint(
        IBackend backend,
        ILogger<GetAllSupplierEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// Unlike the other supplier endpoints, which use EntityText.Suppliers, this one takes its name
    /// from EntityNames.supplier.
    /// </summary>
    protected override string EntityName => EntityNames.supplier;
}

/*
 * Exposes the delete-supplier-by-id operation through the generic DeleteByIdEndpoint for the
 * delete command DTO; the constructor only forwards the backend, logger and HTTP context accessor
 * to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Suppliers.Endpoints.Delete;
using NormeLin.Lib;
using NormeLin.Application.Resources.Endpoints;

namespace NormeLin.Application.Suppliers.Endpoints.Delete;
 
/// <summary>
///     Endpoint for the Delete Supplier command.
/// </summary>
public class DeleteSupplierEndpoint
    : DeleteByIdEndpoint<DeleteSupplierCommandDto>
{
    public DeleteSupplierEndpoint(
        IBackend backend,
        ILogger<DeleteSupplierEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The entity name comes from the EntityText.Suppliers resource.
    /// </summary>
    protected override string EntityName => EntityText.Suppliers;
}

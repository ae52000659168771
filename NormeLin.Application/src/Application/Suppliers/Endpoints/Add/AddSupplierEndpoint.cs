/*
 * Exposes the add-supplier operation through the generic AddEndpoint, closed over the supplier add
 * command, data DTO and supplier DTO types; the constructor only forwards the backend, logger and
 * HTTP context accessor to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Add;
using NormeLin.Lib;
using NormeLin.Application.Resources.Endpoints;

namespace NormeLin.Application.Suppliers.Endpoints.Add;
 
public class AddSupplierEndpoint
    : AddEndpoint<AddSupplierCommandDto, DataSupplierDto, SupplierDto>
{
    public AddSupplierEndpoint(
        IBackend backend,
        ILogger<AddSupplierEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The entity name comes from the EntityText.Suppliers resource.
    /// </summary>
    protected override string EntityName => EntityText.Suppliers;
}

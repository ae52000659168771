/*
 * Declares the supplier update-by-id endpoint by closing the generic UpdateByIdEndpoint over the
 * update command, the supplier data DTO and the returned supplier DTO, so its routing and handling
 * come from that base.
 */
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Suppliers.Endpoints.Update;
using NormeLin.Application.Resources.Endpoints;

namespace NormeLin.Application.Suppliers.Endpoints.Update;

public class UpdateSupplierEndpoint : UpdateByIdEndpoint<
    UpdateSupplierCommandDto,
    NormeLin.HttpServices.Suppliers.Dto.DataSupplierDto,
    NormeLin.HttpServices.Suppliers.Dto.SupplierDto>
{
    /// <summary>
    /// Uses the same supplier entity text as the by-name endpoint.
    /// </summary>
    protected override string EntityName => EntityText.Suppliers;

    public UpdateSupplierEndpoint(IBackend backend,
        ILogger<UpdateSupplierEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}

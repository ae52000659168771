/*
 * Exposes updating a unit by id by closing UpdateByIdEndpoint over the update command, with
 * DataUnitDto as the sent data and UnitDto as the returned item.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetById;
using NormeLin.HttpServices.Units.Endpoints.Update;

namespace NormeLin.Application.Units.Endpoints.Update;

public class UpdateUnitEndpoint(
    IBackend backend,
    ILogger<UpdateUnitEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : UpdateByIdEndpoint<UpdateUnitCommandDto, DataUnitDto, UnitDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The name comes from the same source as the other unit endpoints.
    /// </summary>
    protected override string EntityName => UnitEndpoints.EntityName;
}

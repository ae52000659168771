/*
 * Exposes adding a unit by closing the shared AddEndpoint over the unit command, data and result
 * DTOs.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Add;

namespace NormeLin.Application.Units.Endpoints.Add;

public class AddUnitEndpoint(
    IBackend backend,
    ILogger<AddUnitEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : AddEndpoint<AddUnitCommandDto, DataUnitDto, UnitDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The name is taken from UnitEndpoints and is shared with the other unit endpoints.
    /// </summary>
    protected override string EntityName => UnitEndpoints.EntityName;
}

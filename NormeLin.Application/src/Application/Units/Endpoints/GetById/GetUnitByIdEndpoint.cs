/*
 * Plugs the unit query and UnitDto types into the generic by-id read endpoint, passing backend,
 * logger and HTTP context to the base.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetById;

namespace NormeLin.Application.Units.Endpoints.GetById;

/// <summary>
/// Exposes reading one unit by id, answered with a UnitDto.
/// </summary>
public class GetUnitByIdEndpoint(
    IBackend backend,
    ILogger<GetUnitByIdEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : GetItemByIdEndpoint<GetUnitByIdQueryDto, UnitDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Shared through UnitEndpoints with the other unit endpoints.
    /// </summary>
    protected override string EntityName => UnitEndpoints.EntityName;
}

/*
 * Exposes the storage-threshold template endpoint by closing the generic template endpoint over
 * the threshold query, data and response DTO types; this class adds only the entity name and
 * passes its dependencies through.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetTemplate;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetTemplate;

public class GetStorageThresholdTemplateEndpoint : GetTemplateEndpoint<GetStorageThresholdTemplateQueryDto, DataStorageThresholdDto, TemplateResponseDto<DataStorageThresholdDto>>
{
    /// <summary>
    /// Gives the base endpoint the threshold entity's singular name from a shared constant rather
    /// than a literal.
    /// </summary>
    public override string EntityName => StorageThresholdEndpointNames.Single;

    /// <summary>
    /// Backend, logger and HTTP context accessor go unchanged to the base constructor; the class
    /// keeps no state of its own.
    /// </summary>
    public GetStorageThresholdTemplateEndpoint(IBackend backend, ILogger<GetStorageThresholdTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}

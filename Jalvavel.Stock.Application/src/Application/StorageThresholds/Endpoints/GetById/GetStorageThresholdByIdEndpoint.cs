/*
 * Provides fetch-by-id for storage thresholds by closing GetItemByIdEndpoint over the by-id query
 * DTO and StorageThresholdDto. It forwards its services to the base and sets only the entity name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetById;

public class GetStorageThresholdByIdEndpoint(IBackend backend,
    ILogger<GetStorageThresholdByIdEndpoint> logger,
    IHttpContextAccessor httpContextAccessor) : GetItemByIdEndpoint<GetStorageThresholdByIdQueryDto,
    StorageThresholdDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => "StorageThreshold";
}

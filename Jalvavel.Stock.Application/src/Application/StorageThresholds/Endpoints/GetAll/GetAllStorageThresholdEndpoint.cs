/*
 * Provides the list-all endpoint for storage thresholds by closing GetAllItemsEndpoint over the
 * get-all query DTO and StorageThresholdDto. The constructor forwards its services unchanged, and
 * only the entity name is set here.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetAll;

public class GetAllStorageThresholdEndpoint(IBackend backend,
    ILogger<GetAllStorageThresholdEndpoint> logger,
    IHttpContextAccessor httpContextAccessor) : GetAllItemsEndpoint<GetAllStorageThresholdQueryDto,
    StorageThresholdDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => "StorageThreshold";
}

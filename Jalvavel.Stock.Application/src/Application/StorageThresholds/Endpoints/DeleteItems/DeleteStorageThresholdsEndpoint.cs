/*
 * Delete-by-ids endpoint for storage thresholds. Its behaviour comes from DeleteByIdsEndpoint and
 * is set here only by the command DTO type and the entity name it returns.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteItems;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.DeleteItems;

public class DeleteStorageThresholdsEndpoint(IBackend backend, ILogger<DeleteStorageThresholdsEndpoint> logger, IHttpContextAccessor httpContextAccessor) : DeleteByIdsEndpoint<DeleteStorageThresholdsCommandDto>(backend, logger, httpContextAccessor)
{
  protected override string EntityName => "StorageThreshold";
}

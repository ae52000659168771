/*
 * Wires delete-by-id for storage thresholds onto the shared DeleteByIdEndpoint. It fixes the
 * command type and passes its three injected services straight to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.Delete;

public class DeleteStorageThresholdEndpoint(IBackend backend,
    ILogger<DeleteStorageThresholdEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : DeleteByIdEndpoint<DeleteStorageThresholdCommandDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The same label the get-all and get-by-id threshold endpoints return.
    /// </summary>
    protected override string EntityName => "StorageThreshold";
}

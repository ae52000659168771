/*
 * Handles DeleteStorageThresholdsCommandDto with an empty body, so all deletion logic comes from
 * IdsDeleteCommandHandler, given the storage threshold database service and StorageThresholdLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Jalvavel.Stock.StorageThresholds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteItems;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.DeleteItems
{
  public class DeleteStorageThresholdsHandler(ILogger<DeleteStorageThresholdsHandler> logger, IMapper mapper, IDbStorageThresholdService service) : IdsDeleteCommandHandler<DeleteStorageThresholdsCommandDto, IDbStorageThresholdService, StorageThresholdLink>(logger, mapper, service)
  { }
}

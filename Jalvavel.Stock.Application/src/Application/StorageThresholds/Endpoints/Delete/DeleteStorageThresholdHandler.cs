/*
 * Handles the threshold delete command through IdDeleteCommandHandler, typed with the command DTO,
 * the threshold database service and StorageThresholdLink. The class declares no members, so all
 * behavior lives in the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.Delete;

public class DeleteStorageThresholdHandler(
    ILogger<DeleteStorageThresholdHandler> logger,
    IMapper mapper,
    IDbStorageThresholdService dbService)
    : IdDeleteCommandHandler<DeleteStorageThresholdCommandDto,
        IDbStorageThresholdService,
        Jalvavel.Stock.StorageThresholds.StorageThresholdLink>(logger, mapper, dbService);

/*
 * Answers the by-id query through GetItemByIdQueryHandler, typed with the by-id query DTO,
 * StorageThresholdDto, the threshold database service and StorageThresholdLink. The class declares
 * no members, so all behavior lives in the base it forwards the logger, mapper and service to.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetById;

public class GetStorageThresholdByIdHandler(
    ILogger<GetStorageThresholdByIdHandler> logger,
    IMapper mapper,
    IDbStorageThresholdService dbService)
    : GetItemByIdQueryHandler<
        GetStorageThresholdByIdQueryDto,
        StorageThresholdDto,
        IDbStorageThresholdService,
        Jalvavel.Stock.StorageThresholds.StorageThresholdLink>(logger, mapper, dbService);

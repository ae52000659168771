/*
 * Answers the get-all query by inheriting GetAllItemsQueryHandler with the query DTO, the
 * StorageThresholdDto result, the threshold database service and StorageThresholdLink. The logger,
 * mapper and service go straight to the base, which holds all behavior.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetAll;

public class GetAllStorageThresholdHandler(
    ILogger<GetAllStorageThresholdHandler> logger,
    IMapper mapper,
    IDbStorageThresholdService dbService) :
    GetAllItemsQueryHandler<GetAllStorageThresholdQueryDto,
        StorageThresholdDto,
        IDbStorageThresholdService,
        Jalvavel.Stock.StorageThresholds.StorageThresholdLink>(logger, mapper, dbService);

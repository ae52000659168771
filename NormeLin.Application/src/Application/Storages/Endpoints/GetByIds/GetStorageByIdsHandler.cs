/*
 * Handles a lookup of several storages by their ids. The shared base gets the logger, mapper and
 * database service, with StorageLink as the stored type and StorageDto as the result.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Storages;

namespace NormeLin.Application.Storages.Endpoints.GetByIds;

public class GetStorageByIdsHandler(
    ILogger<GetStorageByIdsHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : GetItemsByIdsQueryHandler<GetStorageByIdsQueryDto, StorageDto, IDbStorageService, StorageLink>(logger, mapper,
        dbService);

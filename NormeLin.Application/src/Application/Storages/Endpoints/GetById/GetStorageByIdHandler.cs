/*
 * Handles a storage lookup by id. The shared base gets the logger, mapper and database service,
 * with StorageLink as the stored type and StorageDto as the result.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetById;
using NormeLin.Services.DataBase.Storages;

namespace NormeLin.Application.Storages.Endpoints.GetById;

public class GetStorageByIdHandler(
    ILogger<GetStorageByIdHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : GetItemByIdQueryHandler<GetStorageByIdQueryDto, StorageDto, IDbStorageService, StorageLink>(logger, mapper, dbService);

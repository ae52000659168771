/*
 * Handles the get-all storage query by passing the logger, mapper and storage database service to
 * the shared base. The base is typed to map StorageLink entities to StorageDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetAll;
using NormeLin.Services.DataBase.Storages;

namespace NormeLin.Application.Storages.Endpoints.GetAll;

public class GetAllStorageHandler(
    ILogger<GetAllStorageHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : GetAllItemsQueryHandler<GetAllStorageQueryDto, StorageDto, IDbStorageService, StorageLink>(logger, mapper,
        dbService);

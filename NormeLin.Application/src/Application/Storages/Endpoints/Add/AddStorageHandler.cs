using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Add;
using NormeLin.Services.DataBase.Storages;

namespace NormeLin.Application.Storages.Endpoints.Add;

/// <summary>
/// Saves the DataStorageDto payload through IDbStorageService and returns it as StorageDto.
/// </summary>
public partial class AddStorageHandler(
    ILogger<AddStorageHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : AddCommandHandler<AddStorageCommandDto, StorageDto, IDbStorageService, DataStorageDto>(logger, mapper, dbService);

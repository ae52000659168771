/*
 * Deletes a storage by id. The shared id-delete handler receives the logger, mapper and storage
 * database service, and takes StorageLink as its entity type.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Storages.Endpoints.Delete;
using NormeLin.Services.DataBase.Storages;

namespace NormeLin.Application.Storages.Endpoints.Delete;

public class DeleteStorageHandler(
    ILogger<DeleteStorageHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : IdDeleteCommandHandler<DeleteStorageCommandDto, IDbStorageService, StorageLink>(logger, mapper, dbService);

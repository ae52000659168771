/*
 * Handles the storage update command. The request's data becomes a storage link carrying the
 * command's id and the update action, is saved through the storage service as a one-item list, and
 * the saved link is mapped back.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Update;
using NormeLin.Services.DataBase.Storages;
using StorageLink = NormeLin.Services.DataBase.Storages.StorageLink;

namespace NormeLin.Application.Storages.Endpoints.Update;

public class UpdateStorageHandler : IdUpdateCommandHandler<UpdateStorageCommandDto, StorageDto, IDbStorageService, DataStorageDto>
{
    public UpdateStorageHandler(ILogger<UpdateStorageHandler> logger, IMapper mapper, IDbStorageService dbService) : base(logger, mapper, dbService)
    {
    }
        
    protected override async Task<Result<StorageDto>> ExecuteCommand(UpdateStorageCommandDto command, CancellationToken cancellationToken)
    {
        // Uses the profile's DataStorageDto-to-StorageLink map, which fills Data from the DTO and
        // ignores Locations, so an update sends no locations.
        var storageLink = Mapper.Map<StorageLink>(command.Data);
        // Id and Action are set after mapping, so the command's id always wins over anything the
        // map left.
        storageLink.Id = command.Id;
        storageLink.Action = DomainAction.Update;
        // The single link goes in a one-element list; the Single() below expects the service to
        // answer exactly one storage.
        var result = await DbService.Update([storageLink], cancellationToken);
        // The service's errors go straight to the caller; the one storage saved comes back with its locations.
        return result.ToResult(storages => Mapper.Map<StorageDto>(storages.Single()));
    }
}

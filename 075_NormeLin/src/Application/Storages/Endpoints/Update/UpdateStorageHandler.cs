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
        
    /// <summary>
    /// Saves the data under the id from the command rather than any id inside the data, then
    /// reloads with locations expanded.
    /// </summary>
    public override async Task<Result<StorageDto>> Handle(UpdateStorageCommandDto command, CancellationToken cancellationToken)
    {
        var result = await DbService.Update(command.Data, StorageLink.Expand.Locations, command.Id, cancellationToken);
        // Returned without mapping; errors from the service go straight to the caller.
        return result;
    }
}

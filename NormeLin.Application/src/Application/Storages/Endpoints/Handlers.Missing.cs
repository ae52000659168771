using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Add;
using NormeLin.Services.DataBase.Storages;

// Written for the build: the work of the storage add handler, which no piece of this part holds; written as the unit
// handlers' (Units/Endpoints/Handlers.Missing.cs), on the storage service's list add: the one storage saved comes
// back as the list's one item, with its locations.

namespace NormeLin.Application.Storages.Endpoints.Add
{
    public partial class AddStorageHandler
    {
        protected override async Task<Result<StorageDto>> ExecuteCommand(AddStorageCommandDto command, CancellationToken cancellationToken)
            => (await DbService.Add([Mapper.Map<StorageLink>(command.Data)], cancellationToken))
                .ToResult(storages => Mapper.Map<StorageDto>(storages.Single()));
    }
}

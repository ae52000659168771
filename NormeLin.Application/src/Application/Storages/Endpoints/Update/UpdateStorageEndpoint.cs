/*
 * Serves the storage update-by-id request through the generic update endpoint. It uses the request
 * DTO, the body's DataStorageDto and the returned StorageDto, and sets the entity name "Storage".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Update;

namespace NormeLin.Application.Storages.Endpoints.Update;

public class UpdateStorageEndpoint : UpdateByIdEndpoint<UpdateStorageCommandDto, DataStorageDto, StorageDto>
{
    protected override string EntityName => "Storage";

    public UpdateStorageEndpoint(IBackend backend, ILogger<UpdateStorageEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}

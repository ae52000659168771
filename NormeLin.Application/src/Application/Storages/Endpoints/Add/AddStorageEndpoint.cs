using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Add;
// The message types as another version named them (Messages.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Messages = NormeLin;

namespace NormeLin.Application.Storages.Endpoints.Add;

/// <summary>
/// Takes a DataStorageDto payload and answers with the created StorageDto.
/// </summary>
public class AddStorageEndpoint(
    IBackend backend,
    ILogger<AddStorageEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : AddEndpoint<AddStorageCommandDto, DataStorageDto, StorageDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Label comes from nameof, matching the other storage endpoints.
    /// </summary>
    protected override string EntityName => nameof(Messages.Storages.Storage);
}

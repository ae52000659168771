using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetById;
// The message types as another version named them (Messages.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Messages = NormeLin;

namespace NormeLin.Application.Storages.Endpoints.GetById;

/// <summary>
/// Wires the storage "get by id" query to HTTP; all request handling lives in the generic base
/// endpoint.
/// </summary>
public class GetStorageByIdEndpoint(
    IBackend backend,
    ILogger<GetStorageByIdEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetItemByIdEndpoint<GetStorageByIdQueryDto, StorageDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Entity label comes from nameof, so renaming the Storage message type renames it too.
    /// </summary>
    protected override string EntityName => nameof(Messages.Storages.Storage);
}

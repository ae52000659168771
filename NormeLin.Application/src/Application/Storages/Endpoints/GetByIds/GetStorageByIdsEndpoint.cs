using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
// The message types as another version named them (Messages.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Messages = NormeLin;

namespace NormeLin.Application.Storages.Endpoints.GetByIds;

/// <summary>
/// Exposes the storage "get by several ids" query; the behaviour is inherited unchanged.
/// </summary>
public class GetStorageByIdsEndpoint(
    IBackend backend,
    ILogger<GetStorageByIdsEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetItemsByIdsEndpoint<GetStorageByIdsQueryDto, StorageDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Uses nameof so the label follows any rename of the Storage message type.
    /// </summary>
    protected override string EntityName => nameof(Messages.Storages.Storage);
}

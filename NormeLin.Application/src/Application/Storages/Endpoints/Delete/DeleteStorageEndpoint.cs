using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Storages.Endpoints.Delete;
// The message types as another version named them (Messages.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Messages = NormeLin;

namespace NormeLin.Application.Storages.Endpoints.Delete;

/// <summary>
/// Exposes storage deletion by id; no response body type is declared here.
/// </summary>
public class DeleteStorageEndpoint(
    IBackend backend,
    ILogger<DeleteStorageEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : DeleteByIdEndpoint<DeleteStorageCommandDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Label stays tied to the Storage message type through nameof.
    /// </summary>
    protected override string EntityName => nameof(Messages.Storages.Storage);
}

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
